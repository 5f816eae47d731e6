/*
 * Exposes a Java AsyncTask that loads a bitmap as a managed class. It is built from a Context, an
 * input and an output Uri, a required width and height, and a load callback. Its Java
 * doInBackground produces a BitmapWorkerResult, which onPostExecute then receives. A C# subclass
 * can override both methods, and Java reaches those overrides through the static handlers named in
 * their Register attributes. The nested BitmapWorkerResult has two constructors, one taking a
 * Bitmap and its ExifInfo and the other an Exception.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapLoadTask']"
	[global::Android.Runtime.Register ("com/pellavex/ucrop/task/BitmapLoadTask", DoNotGenerateAcw=true)]
	public class BitmapLoadTask : global::Android.OS.AsyncTask {
		static Delegate cb_doInBackground_arrayLjava_lang_Void_;
#pragma warning disable 0169
		static Delegate GetDoInBackground_arrayLjava_lang_Void_Handler ()
		{
			if (cb_doInBackground_arrayLjava_lang_Void_ == null)
				cb_doInBackground_arrayLjava_lang_Void_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DoInBackground_arrayLjava_lang_Void_);
			return cb_doInBackground_arrayLjava_lang_Void_;
		}

		/// <summary>
		/// Java-to-managed entry point for doInBackground. It wraps this task, copies the Java Void
		/// array into a managed one, and calls DoInBackground, which a subclass may have
		/// overridden.
		/// </summary>
		static IntPtr n_DoInBackground_arrayLjava_lang_Void_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
			global::Pellavex.UCropLib.Tasks.BitmapLoadTask __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Tasks.BitmapLoadTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Void[] __params = (global::Java.Lang.Void[]) global::Android.Runtime.JNIEnv.GetArray (native__params, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Void));
			// Whatever the managed method returns becomes a new local reference for Java; a null
			// result gives IntPtr.Zero.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.DoInBackground (__params));
			// Writes any element changes back to the Java array; skipped when Java passed a null
			// array.
			if (__params != null)
				JNIEnv.CopyArray (__params, native__params);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapLoadTask']/method[@name='doInBackground' and count(parameter)=1 and parameter[1][@type='java.lang.Void...']]"
		[Register ("doInBackground", "([Ljava/lang/Void;)Lcom/pellavex/ucrop/task/BitmapLoadTask$BitmapWorkerResult;", "GetDoInBackground_arrayLjava_lang_Void_Handler")]
		protected virtual unsafe global::Java.Lang.Object DoInBackground (params global::Java.Lang.Void[] @params)
		{
			// Builds a temporary Java array from @params for the call into Java.
			IntPtr native_params = JNIEnv.NewArray (@params);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_params);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("doInBackground.([Ljava/lang/Void;)Lcom/pellavex/ucrop/task/BitmapLoadTask$BitmapWorkerResult;", this, __args);
				// The Java signature returns BitmapLoadTask$BitmapWorkerResult, but the value is
				// wrapped as plain Java.Lang.Object. TransferLocalRef lets the wrapper own the
				// returned reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy-back and release happen only for a non-null @params, and they run even if
				// the Java call throws.
				if (@params != null) {
					JNIEnv.CopyArray (native_params, @params);
					JNIEnv.DeleteLocalRef (native_params);
				}
			}
		}

		/// <summary>
		/// Satisfies the AsyncTask override by casting each element to Java.Lang.Void. A non-Void
		/// element throws InvalidCastException, and a null array throws ArgumentNullException from
		/// Array.ConvertAll.
		/// </summary>
		protected override global::Java.Lang.Object DoInBackground (params global::Java.Lang.Object[] @params)
		{
			return DoInBackground (global::System.Array.ConvertAll<global::Java.Lang.Object, global::Java.Lang.Void> (@params, (p) => (global::Java.Lang.Void) p));
		}
		/// <summary>
		/// Cached delegate for Java's onPostExecute, created on the first request.
		/// </summary>
		static Delegate cb_onPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_;
#pragma warning disable 0169
		static Delegate GetOnPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_Handler ()
		{
			if (cb_onPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_ == null)
				cb_onPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_);
			return cb_onPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_;
		}

		static void n_OnPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Pellavex.UCropLib.Tasks.BitmapLoadTask __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Tasks.BitmapLoadTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result handle stays owned by the Java caller; a zero handle gives a null result.
			global::Pellavex.UCropLib.Tasks.BitmapLoadTask.BitmapWorkerResult result = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Tasks.BitmapLoadTask.BitmapWorkerResult> (native_result, JniHandleOwnership.DoNotTransfer);
			__this.OnPostExecute (result);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapLoadTask']/method[@name='onPostExecute' and count(parameter)=1 and parameter[1][@type='com.pellavex.ucrop.task.BitmapLoadTask.BitmapWorkerResult']]"
		[Register ("onPostExecute", "(Lcom/pellavex/ucrop/task/BitmapLoadTask$BitmapWorkerResult;)V", "GetOnPostExecute_Lcom_pellavex_ucrop_task_BitmapLoadTask_BitmapWorkerResult_Handler")]
		protected virtual unsafe void OnPostExecute (global::Pellavex.UCropLib.Tasks.BitmapLoadTask.BitmapWorkerResult result)
		{
			// Passes the result to Java's onPostExecute, with null sent as IntPtr.Zero. The
			// virtual-invoke helper keeps a subclass override that calls base from dispatching
			// back into itself.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((result == null) ? IntPtr.Zero : ((global::Java.Lang.Object) result).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onPostExecute.(Lcom/pellavex/ucrop/task/BitmapLoadTask$BitmapWorkerResult;)V", this, __args);
		}

		/// <summary>
		/// Class reference and method-ID cache for BitmapLoadTask, used by every call above.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/task/BitmapLoadTask", typeof (BitmapLoadTask));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Makes the base AsyncTask use this class's cache for its JNI lookups.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, identifies this binding to the runtime, which uses it to choose how
		/// the base implementations dispatch when the runtime type is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java BitmapLoadTask that already exists, without running a
		/// Java constructor.
		/// </summary>
		protected BitmapLoadTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapLoadTask']/constructor[@name='BitmapLoadTask' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.net.Uri'] and parameter[3][@type='android.net.Uri'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='com.pellavex.ucrop.callback.BitmapLoadCallback']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/net/Uri;Landroid/net/Uri;IILcom/pellavex/ucrop/callback/BitmapLoadCallback;)V", "")]
		public unsafe BitmapLoadTask (global::Android.Content.Context context, global::Android.Net.Uri inputUri, global::Android.Net.Uri outputUri, int requiredWidth, int requiredHeight, global::Pellavex.UCropLib.Callback.IBitmapLoadCallback loadCallback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached, as happens when Java made the
			// instance first.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			// Six slots in Java constructor order: context, inputUri, outputUri, requiredWidth,
			// requiredHeight and loadCallback, with null objects sent as IntPtr.Zero.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((inputUri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inputUri).Handle);
			__args [2] = new JniArgumentValue ((outputUri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) outputUri).Handle);
			__args [3] = new JniArgumentValue (requiredWidth);
			__args [4] = new JniArgumentValue (requiredHeight);
			__args [5] = new JniArgumentValue ((loadCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) loadCallback).Handle);
			// GetType() makes a managed subclass create its own Java class instead of
			// BitmapLoadTask.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/net/Uri;Landroid/net/Uri;IILcom/pellavex/ucrop/callback/BitmapLoadCallback;)V", this.GetType (), __args);
			// The new Java reference is attached before the Java constructor runs in
			// FinishCreateInstance, so calls back from that constructor reach this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/net/Uri;Landroid/net/Uri;IILcom/pellavex/ucrop/callback/BitmapLoadCallback;)V", this, __args);
		}

		/// <summary>
		/// Managed wrapper for the Java class that doInBackground returns and onPostExecute
		/// receives; it has no Java wrapper class of its own.
		/// </summary>
		[global::Android.Runtime.Register ("com/pellavex/ucrop/task/BitmapLoadTask$BitmapWorkerResult", DoNotGenerateAcw=true)]
		public class BitmapWorkerResult : global::Java.Lang.Object {
			/// <summary>
			/// Its own class and method cache, separate from the outer task's.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/task/BitmapLoadTask$BitmapWorkerResult", typeof (BitmapWorkerResult));

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java BitmapWorkerResult, as when onPostExecute receives one from
			/// Java.
			/// </summary>
			protected BitmapWorkerResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapLoadTask.BitmapWorkerResult']/constructor[@name='BitmapLoadTask.BitmapWorkerResult' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.pellavex.ucrop.model.ExifInfo']]"
			[Register (".ctor", "(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ExifInfo;)V", "")]
			public unsafe BitmapWorkerResult (global::Android.Graphics.Bitmap bitmapResult, global::Pellavex.UCropLib.Model.ExifInfo exifInfo) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early if a Java object is already attached, so no second instance is
				// made.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The Bitmap and ExifInfo handles go in Java constructor order, with null sent as
				// IntPtr.Zero.
				__args [0] = new JniArgumentValue ((bitmapResult == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmapResult).Handle);
				__args [1] = new JniArgumentValue ((exifInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) exifInfo).Handle);
				// Uses the (Bitmap, ExifInfo) Java constructor. GetType() picks a subclass's Java
				// class when there is one.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ExifInfo;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ExifInfo;)V", this, __args);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.ucrop.task']/class[@name='BitmapLoadTask.BitmapWorkerResult']/constructor[@name='BitmapLoadTask.BitmapWorkerResult' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
			[Register (".ctor", "(Ljava/lang/Exception;)V", "")]
			public unsafe BitmapWorkerResult (global::Java.Lang.Exception bitmapWorkerException) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same early return as the other constructor when a handle already exists.
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((bitmapWorkerException == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmapWorkerException).Handle);
				// Uses the single-Exception Java constructor; a null exception is sent as
				// IntPtr.Zero.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Exception;)V", this.GetType (), __args);
				// Attaches the handle before FinishCreateInstance runs the Java constructor body.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Exception;)V", this, __args);
			}
		}
	}
}
