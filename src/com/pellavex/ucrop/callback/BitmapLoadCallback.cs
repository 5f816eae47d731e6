/*
 * Passes the result of loading a bitmap between Java and managed code. A successful load gives the
 * decoded Bitmap, its ExifInfo, and the input and output path strings; a failed one gives the
 * Exception that stopped it. Calls from Java reach a C# implementation through the static handlers
 * named in the Register attributes, which wrap each handle and convert the two Java strings to
 * .NET strings. Managed calls on a Java-only implementation go through the invoker. It has to
 * create Java strings for the paths and delete them after the call, while the object arguments are
 * passed as their existing handles.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Callback
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='BitmapLoadCallback']"
	[Register ("com/pellavex/ucrop/callback/BitmapLoadCallback", "", "Pellavex.UCropLib.Callback.IBitmapLoadCallbackInvoker")]
	public interface IBitmapLoadCallback : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='BitmapLoadCallback']/method[@name='onBitmapLoaded' and count(parameter)=4 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.pellavex.ucrop.model.ExifInfo'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("onBitmapLoaded", "(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ExifInfo;Ljava/lang/String;Ljava/lang/String;)V", "GetOnBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_Handler:Pellavex.UCropLib.Callback.IBitmapLoadCallbackInvoker, uCropNative")]
		void OnBitmapLoaded (global::Android.Graphics.Bitmap bitmap, global::Pellavex.UCropLib.Model.ExifInfo exifInfo, string imageInputPath, string imageOutputPath);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='BitmapLoadCallback']/method[@name='onFailure' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("onFailure", "(Ljava/lang/Exception;)V", "GetOnFailure_Ljava_lang_Exception_Handler:Pellavex.UCropLib.Callback.IBitmapLoadCallbackInvoker, uCropNative")]
		void OnFailure (global::Java.Lang.Exception bitmapWorkerException);
	}

	/// <summary>
	/// Used when a Java object implementing the callback has no managed class; no Java wrapper
	/// class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/pellavex/ucrop/callback/BitmapLoadCallback", DoNotGenerateAcw=true)]
	internal class IBitmapLoadCallbackInvoker : global::Java.Lang.Object, IBitmapLoadCallback {
		/// <summary>
		/// Caches the Java class and the method IDs for onBitmapLoaded and onFailure.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/callback/BitmapLoadCallback", typeof (IBitmapLoadCallbackInvoker));

		public IBitmapLoadCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_onBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Built on the first request and reused after that. After the environment and target, the
		/// delegate takes four IntPtr arguments: the bitmap, the ExifInfo and the two strings.
		/// </summary>
		static Delegate GetOnBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_);
			return cb_onBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnBitmapLoaded_Landroid_graphics_Bitmap_Lcom_pellavex_ucrop_model_ExifInfo_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap, IntPtr native_exifInfo, IntPtr native_imageInputPath, IntPtr native_imageOutputPath)
		{
			global::Pellavex.UCropLib.Callback.IBitmapLoadCallback __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Callback.IBitmapLoadCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			global::Pellavex.UCropLib.Model.ExifInfo exifInfo = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Model.ExifInfo> (native_exifInfo, JniHandleOwnership.DoNotTransfer);
			// Each Java string is copied into a .NET string. The Java references still belong to
			// the caller, hence DoNotTransfer.
			string imageInputPath = JNIEnv.GetString (native_imageInputPath, JniHandleOwnership.DoNotTransfer);
			string imageOutputPath = JNIEnv.GetString (native_imageOutputPath, JniHandleOwnership.DoNotTransfer);
			__this.OnBitmapLoaded (bitmap, exifInfo, imageInputPath, imageOutputPath);
		}

		public unsafe void OnBitmapLoaded (global::Android.Graphics.Bitmap bitmap, global::Pellavex.UCropLib.Model.ExifInfo exifInfo, string imageInputPath, string imageOutputPath)
		{
			// Each path becomes a new Java string, and this method owns and must release its local
			// reference.
			IntPtr native_imageInputPath = JNIEnv.NewString (imageInputPath);
			IntPtr native_imageOutputPath = JNIEnv.NewString (imageOutputPath);
			// The finally block deletes both string references even when the Java call throws, so
			// repeated calls don't build up local references.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// The Bitmap and ExifInfo go as their existing handles (IntPtr.Zero for null), in
				// the order of the Java signature.
				__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				__args [1] = new JniArgumentValue ((exifInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) exifInfo).Handle);
				__args [2] = new JniArgumentValue (native_imageInputPath);
				__args [3] = new JniArgumentValue (native_imageOutputPath);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onBitmapLoaded.(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ExifInfo;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Only the two strings are deleted here; the bitmap and ExifInfo handles belong to
				// their managed wrappers.
				JNIEnv.DeleteLocalRef (native_imageInputPath);
				JNIEnv.DeleteLocalRef (native_imageOutputPath);
			}
		}

		static Delegate cb_onFailure_Ljava_lang_Exception_;
		static Delegate GetOnFailure_Ljava_lang_Exception_Handler ()
		{
			if (cb_onFailure_Ljava_lang_Exception_ == null)
				cb_onFailure_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnFailure_Ljava_lang_Exception_);
			return cb_onFailure_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Wraps the Java exception without taking its reference and hands it to the managed
		/// implementation.
		/// </summary>
		static void n_OnFailure_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmapWorkerException)
		{
			global::Pellavex.UCropLib.Callback.IBitmapLoadCallback __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Callback.IBitmapLoadCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception bitmapWorkerException = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_bitmapWorkerException, JniHandleOwnership.DoNotTransfer);
			__this.OnFailure (bitmapWorkerException);
		}

		/// <summary>
		/// A null exception reaches Java's onFailure as null.
		/// </summary>
		public unsafe void OnFailure (global::Java.Lang.Exception bitmapWorkerException)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((bitmapWorkerException == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmapWorkerException).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onFailure.(Ljava/lang/Exception;)V", this, __args);
		}
	}
}
