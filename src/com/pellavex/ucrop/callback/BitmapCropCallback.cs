/*
 * Carries the two outcomes of a bitmap crop between Java and managed code. Success brings the
 * saved image's Uri, its x and y offsets, and its width and height; failure brings a Throwable.
 * Calls from Java reach a C# implementation through the static handler that each Register
 * attribute names; the handler wraps the raw handles and calls the interface method. The invoker
 * does the reverse for a Java-only implementation, building a JNI argument block and calling the
 * Java method by name and signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Callback
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='BitmapCropCallback']"
	[Register ("com/pellavex/ucrop/callback/BitmapCropCallback", "", "Pellavex.UCropLib.Callback.IBitmapCropCallbackInvoker")]
	public interface IBitmapCropCallback : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='BitmapCropCallback']/method[@name='onBitmapCropped' and count(parameter)=5 and parameter[1][@type='android.net.Uri'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("onBitmapCropped", "(Landroid/net/Uri;IIII)V", "GetOnBitmapCropped_Landroid_net_Uri_IIIIHandler:Pellavex.UCropLib.Callback.IBitmapCropCallbackInvoker, uCropNative")]
		void OnBitmapCropped (global::Android.Net.Uri resultUri, int offsetX, int offsetY, int imageWidth, int imageHeight);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='BitmapCropCallback']/method[@name='onCropFailure' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register ("onCropFailure", "(Ljava/lang/Throwable;)V", "GetOnCropFailure_Ljava_lang_Throwable_Handler:Pellavex.UCropLib.Callback.IBitmapCropCallbackInvoker, uCropNative")]
		void OnCropFailure (global::Java.Lang.Throwable bitmapCropException);
	}

	/// <summary>
	/// Proxy for a Java object that implements the callback without a managed class;
	/// DoNotGenerateAcw stops a Java wrapper class being produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/pellavex/ucrop/callback/BitmapCropCallback", DoNotGenerateAcw=true)]
	internal class IBitmapCropCallbackInvoker : global::Java.Lang.Object, IBitmapCropCallback {
		/// <summary>
		/// Per-type cache of the Java class and method IDs, shared by both forwarding methods
		/// below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/callback/BitmapCropCallback", typeof (IBitmapCropCallbackInvoker));

		public IBitmapCropCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_onBitmapCropped_Landroid_net_Uri_IIII;
		/// <summary>
		/// Builds the delegate on the first request and reuses it after that. Its seven parameters
		/// are the JNI environment, the target object, the Uri handle and the four ints.
		/// </summary>
		static Delegate GetOnBitmapCropped_Landroid_net_Uri_IIIIHandler ()
		{
			if (cb_onBitmapCropped_Landroid_net_Uri_IIII == null)
				cb_onBitmapCropped_Landroid_net_Uri_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int>) n_OnBitmapCropped_Landroid_net_Uri_IIII);
			return cb_onBitmapCropped_Landroid_net_Uri_IIII;
		}

		static void n_OnBitmapCropped_Landroid_net_Uri_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_resultUri, int offsetX, int offsetY, int imageWidth, int imageHeight)
		{
			global::Pellavex.UCropLib.Callback.IBitmapCropCallback __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Callback.IBitmapCropCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The four ints arrive as plain values, so only the Uri needs wrapping; a zero handle
			// gives a null Uri.
			global::Android.Net.Uri resultUri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_resultUri, JniHandleOwnership.DoNotTransfer);
			__this.OnBitmapCropped (resultUri, offsetX, offsetY, imageWidth, imageHeight);
		}

		public unsafe void OnBitmapCropped (global::Android.Net.Uri resultUri, int offsetX, int offsetY, int imageWidth, int imageHeight)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// Slots follow the Java signature: the Uri, then offsetX, offsetY, imageWidth and
			// imageHeight. All four trailing values are int, so swapping any two would still
			// compile but pass values to the wrong parameters. A null Uri is sent as IntPtr.Zero.
			__args [0] = new JniArgumentValue ((resultUri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) resultUri).Handle);
			__args [1] = new JniArgumentValue (offsetX);
			__args [2] = new JniArgumentValue (offsetY);
			__args [3] = new JniArgumentValue (imageWidth);
			__args [4] = new JniArgumentValue (imageHeight);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onBitmapCropped.(Landroid/net/Uri;IIII)V", this, __args);
		}

		static Delegate cb_onCropFailure_Ljava_lang_Throwable_;
		/// <summary>
		/// Same build-once delegate caching as above, here for onCropFailure.
		/// </summary>
		static Delegate GetOnCropFailure_Ljava_lang_Throwable_Handler ()
		{
			if (cb_onCropFailure_Ljava_lang_Throwable_ == null)
				cb_onCropFailure_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCropFailure_Ljava_lang_Throwable_);
			return cb_onCropFailure_Ljava_lang_Throwable_;
		}

		static void n_OnCropFailure_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmapCropException)
		{
			global::Pellavex.UCropLib.Callback.IBitmapCropCallback __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Callback.IBitmapCropCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Throwable is wrapped without taking over its handle, which stays with the Java
			// caller.
			global::Java.Lang.Throwable bitmapCropException = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_bitmapCropException, JniHandleOwnership.DoNotTransfer);
			__this.OnCropFailure (bitmapCropException);
		}

		/// <summary>
		/// Forwards the failure to the Java implementation; a null exception reaches Java as null.
		/// </summary>
		public unsafe void OnCropFailure (global::Java.Lang.Throwable bitmapCropException)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((bitmapCropException == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmapCropException).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onCropFailure.(Ljava/lang/Throwable;)V", this, __args);
		}
	}
}
