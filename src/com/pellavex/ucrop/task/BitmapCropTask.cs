/*
 * Exposes a Java AsyncTask that crops a bitmap as a managed class that can be built, subclassed
 * and overridden. Its Java constructor takes the view bitmap, the image state, the crop parameters
 * and a crop callback. Java reaches DoInBackground and OnPostExecute overrides in a C# subclass
 * through the static handlers named in their Register attributes. The base implementations call
 * the Java methods. The static CropCImg passes two path strings and ten numbers to a Java static
 * method and returns its boolean.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapCropTask']"
	[global::Android.Runtime.Register ("com/pellavex/ucrop/task/BitmapCropTask", DoNotGenerateAcw=true)]
	public class BitmapCropTask : global::Android.OS.AsyncTask {
		static Delegate cb_doInBackground_arrayLjava_lang_Void_;
#pragma warning disable 0169
		static Delegate GetDoInBackground_arrayLjava_lang_Void_Handler ()
		{
			if (cb_doInBackground_arrayLjava_lang_Void_ == null)
				cb_doInBackground_arrayLjava_lang_Void_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DoInBackground_arrayLjava_lang_Void_);
			return cb_doInBackground_arrayLjava_lang_Void_;
		}

		/// <summary>
		/// Java-to-managed entry point. It wraps this task and copies the Java Void array into a
		/// managed array, then calls DoInBackground, which a subclass may have overridden.
		/// </summary>
		static IntPtr n_DoInBackground_arrayLjava_lang_Void_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
			global::Pellavex.UCropLib.Tasks.BitmapCropTask __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Tasks.BitmapCropTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Void[] __params = (global::Java.Lang.Void[]) global::Android.Runtime.JNIEnv.GetArray (native__params, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Void));
			// The managed result becomes a new local JNI reference for Java to receive; a null
			// result gives IntPtr.Zero.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.DoInBackground (__params));
			// Copies the managed array back into the Java one, so element changes made by an
			// override are visible to Java. This is skipped when Java passed no array.
			if (__params != null)
				JNIEnv.CopyArray (__params, native__params);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapCropTask']/method[@name='doInBackground' and count(parameter)=1 and parameter[1][@type='java.lang.Void...']]"
		[Register ("doInBackground", "([Ljava/lang/Void;)Ljava/lang/Throwable;", "GetDoInBackground_arrayLjava_lang_Void_Handler")]
		protected virtual unsafe global::Java.Lang.Object DoInBackground (params global::Java.Lang.Void[] @params)
		{
			// Managed-to-Java direction: a fresh Java array is built from @params for this one
			// call.
			IntPtr native_params = JNIEnv.NewArray (@params);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_params);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("doInBackground.([Ljava/lang/Void;)Ljava/lang/Throwable;", this, __args);
				// TransferLocalRef lets the returned wrapper take over the local reference that
				// Java returned. Java declares a Throwable result, but the value is typed here as
				// Java.Lang.Object.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The array is copied back and its local reference deleted only when @params was
				// non-null.
				if (@params != null) {
					JNIEnv.CopyArray (native_params, @params);
					JNIEnv.DeleteLocalRef (native_params);
				}
			}
		}

		/// <summary>
		/// Bridges the base AsyncTask signature by casting each element to Java.Lang.Void. Any
		/// other element type throws InvalidCastException, and a null array makes Array.ConvertAll
		/// throw ArgumentNullException.
		/// </summary>
		protected override global::Java.Lang.Object DoInBackground (params global::Java.Lang.Object[] @params)
		{
			return DoInBackground (global::System.Array.ConvertAll<global::Java.Lang.Object, global::Java.Lang.Void> (@params, (p) => (global::Java.Lang.Void) p));
		}
		static Delegate cb_onPostExecute_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetOnPostExecute_Ljava_lang_Throwable_Handler ()
		{
			if (cb_onPostExecute_Ljava_lang_Throwable_ == null)
				cb_onPostExecute_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPostExecute_Ljava_lang_Throwable_);
			return cb_onPostExecute_Ljava_lang_Throwable_;
		}

		static void n_OnPostExecute_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t)
		{
			// Wraps this task and the Throwable without taking either reference, then calls
			// OnPostExecute, which a subclass may have overridden.
			global::Pellavex.UCropLib.Tasks.BitmapCropTask __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Tasks.BitmapCropTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable t = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_t, JniHandleOwnership.DoNotTransfer);
			__this.OnPostExecute (t);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapCropTask']/method[@name='onPostExecute' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register ("onPostExecute", "(Ljava/lang/Throwable;)V", "GetOnPostExecute_Ljava_lang_Throwable_Handler")]
		protected virtual unsafe void OnPostExecute (global::Java.Lang.Throwable t)
		{
			// A null t is sent as IntPtr.Zero. The virtual-invoke helper lets a subclass override
			// call base without being dispatched back into itself.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((t == null) ? IntPtr.Zero : ((global::Java.Lang.Object) t).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onPostExecute.(Ljava/lang/Throwable;)V", this, __args);
		}

		/// <summary>
		/// Shared by every member here. It holds the Java class reference and caches method IDs
		/// keyed by "name.signature".
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/task/BitmapCropTask", typeof (BitmapCropTask));

		internal static IntPtr class_ref {
			// Raw JNI handle of the Java class, taken from the member cache.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points the base class at this class's member cache, so lookups use the BitmapCropTask
		/// methods.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// binding stands for. The runtime compares them with an object's actual type to decide how
		/// the calls above dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java instance that already exists; transfer says whether this wrapper takes over
		/// the given reference.
		/// </summary>
		protected BitmapCropTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapCropTask']/constructor[@name='BitmapCropTask' and count(parameter)=4 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.pellavex.ucrop.model.ImageState'] and parameter[3][@type='com.pellavex.ucrop.model.CropParameters'] and parameter[4][@type='com.pellavex.ucrop.callback.BitmapCropCallback']]"
		[Register (".ctor", "(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ImageState;Lcom/pellavex/ucrop/model/CropParameters;Lcom/pellavex/ucrop/callback/BitmapCropCallback;)V", "")]
		public unsafe BitmapCropTask (global::Android.Graphics.Bitmap viewBitmap, global::Pellavex.UCropLib.Model.ImageState imageState, global::Pellavex.UCropLib.Model.CropParameters cropParameters, global::Pellavex.UCropLib.Callback.IBitmapCropCallback cropCallback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, for example when Java created
			// the instance and then built this managed peer, so a second one must not be made.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// Arguments follow the Java constructor order, and any null argument goes as
			// IntPtr.Zero.
			__args [0] = new JniArgumentValue ((viewBitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewBitmap).Handle);
			__args [1] = new JniArgumentValue ((imageState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageState).Handle);
			__args [2] = new JniArgumentValue ((cropParameters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cropParameters).Handle);
			__args [3] = new JniArgumentValue ((cropCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cropCallback).Handle);
			// Passing GetType() lets a managed subclass create its own Java class rather than
			// BitmapCropTask's.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ImageState;Lcom/pellavex/ucrop/model/CropParameters;Lcom/pellavex/ucrop/callback/BitmapCropCallback;)V", this.GetType (), __args);
			// The handle is attached before FinishCreateInstance runs the Java constructor, so
			// calls made from that constructor can find this managed object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ImageState;Lcom/pellavex/ucrop/model/CropParameters;Lcom/pellavex/ucrop/callback/BitmapCropCallback;)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapCropTask']/method[@name='cropCImg' and count(parameter)=12 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='float'] and parameter[8][@type='float'] and parameter[9][@type='int'] and parameter[10][@type='int'] and parameter[11][@type='int'] and parameter[12][@type='int']]"
		[Register ("cropCImg", "(Ljava/lang/String;Ljava/lang/String;IIIIFFIIII)Z", "")]
		public static unsafe bool CropCImg (string inputPath, string outputPath, int left, int top, int width, int height, float angle, float resizeScale, int format, int quality, int exifDegrees, int exifTranslation)
		{
			// Both paths become Java strings that this method owns and releases in the finally
			// block.
			IntPtr native_inputPath = JNIEnv.NewString (inputPath);
			IntPtr native_outputPath = JNIEnv.NewString (outputPath);
			try {
				// Twelve slots in Java parameter order: the two paths, left, top, width, height,
				// angle, resizeScale, then format, quality, exifDegrees and exifTranslation. The
				// int and float positions must match the signature exactly.
				JniArgumentValue* __args = stackalloc JniArgumentValue [12];
				__args [0] = new JniArgumentValue (native_inputPath);
				__args [1] = new JniArgumentValue (native_outputPath);
				__args [2] = new JniArgumentValue (left);
				__args [3] = new JniArgumentValue (top);
				__args [4] = new JniArgumentValue (width);
				__args [5] = new JniArgumentValue (height);
				__args [6] = new JniArgumentValue (angle);
				__args [7] = new JniArgumentValue (resizeScale);
				__args [8] = new JniArgumentValue (format);
				__args [9] = new JniArgumentValue (quality);
				__args [10] = new JniArgumentValue (exifDegrees);
				__args [11] = new JniArgumentValue (exifTranslation);
				// A static call, so no instance is needed; the Java boolean comes back as a C#
				// bool.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("cropCImg.(Ljava/lang/String;Ljava/lang/String;IIIIFFIIII)Z", __args);
				return __rm;
			} finally {
				// Runs even when the Java call throws, so the two string references are always
				// released.
				JNIEnv.DeleteLocalRef (native_inputPath);
				JNIEnv.DeleteLocalRef (native_outputPath);
			}
		}
	}
}
