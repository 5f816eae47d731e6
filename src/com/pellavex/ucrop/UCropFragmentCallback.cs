/*
 * Lets Java and managed code pass each other two crop-fragment notifications: loading progress
 * switched on or off, and crop finished with its result. When Java calls a C# implementation, the
 * runtime uses the static handler named in each Register attribute. That handler finds the managed
 * object and calls the interface method on it. Going the other way, managed calls on a Java-only
 * implementation go through the invoker, which packs the arguments and calls the Java method by
 * name and signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.ucrop']/interface[@name='UCropFragmentCallback']"
	[Register ("com/pellavex/ucrop/UCropFragmentCallback", "", "Pellavex.UCropLib.IUCropFragmentCallbackInvoker")]
	public interface IUCropFragmentCallback : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop']/interface[@name='UCropFragmentCallback']/method[@name='loadingProgress' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("loadingProgress", "(Z)V", "GetLoadingProgress_ZHandler:Pellavex.UCropLib.IUCropFragmentCallbackInvoker, uCropNative")]
		void LoadingProgress (bool showLoader);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop']/interface[@name='UCropFragmentCallback']/method[@name='onCropFinish' and count(parameter)=1 and parameter[1][@type='com.pellavex.ucrop.UCropFragment.UCropResult']]"
		[Register ("onCropFinish", "(Lcom/pellavex/ucrop/UCropFragment$UCropResult;)V", "GetOnCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_Handler:Pellavex.UCropLib.IUCropFragmentCallbackInvoker, uCropNative")]
		void OnCropFinish (UCropFragment.UCropResult result);
	}

	/// <summary>
	/// Wraps a Java object that implements the interface but has no managed class of its own.
	/// DoNotGenerateAcw stops a Java wrapper class being produced, since the Java interface already
	/// exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/pellavex/ucrop/UCropFragmentCallback", DoNotGenerateAcw=true)]
	internal class IUCropFragmentCallbackInvoker : global::Java.Lang.Object, IUCropFragmentCallback {
		/// <summary>
		/// Caches the Java interface class and its method IDs, looked up by the "name.signature"
		/// keys used below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/UCropFragmentCallback", typeof (IUCropFragmentCallbackInvoker));

		public IUCropFragmentCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_loadingProgress_Z;
		/// <summary>
		/// Returns the delegate that the runtime binds to Java's loadingProgress. It is built on
		/// the first request and the same one is handed out after that.
		/// </summary>
		static Delegate GetLoadingProgress_ZHandler ()
		{
			if (cb_loadingProgress_Z == null)
				cb_loadingProgress_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_LoadingProgress_Z);
			return cb_loadingProgress_Z;
		}

		static void n_LoadingProgress_Z (IntPtr jnienv, IntPtr native__this, bool showLoader)
		{
			// The JNI caller keeps ownership of native__this, hence DoNotTransfer. The result is
			// the managed object behind that handle, on which the call is then made.
			global::Pellavex.UCropLib.IUCropFragmentCallback __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.IUCropFragmentCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadingProgress (showLoader);
		}

		/// <summary>
		/// Managed-to-Java direction: the single boolean goes into a one-slot argument block on the
		/// stack, which is released when the method returns.
		/// </summary>
		public unsafe void LoadingProgress (bool showLoader)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (showLoader);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("loadingProgress.(Z)V", this, __args);
		}

		static Delegate cb_onCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_;
		static Delegate GetOnCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_Handler ()
		{
			if (cb_onCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_ == null)
				cb_onCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_);
			return cb_onCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_;
		}

		static void n_OnCropFinish_Lcom_pellavex_ucrop_UCropFragment_UCropResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Pellavex.UCropLib.IUCropFragmentCallback __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.IUCropFragmentCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero result handle yields a null result, which the interface method receives
			// unchanged.
			global::Pellavex.UCropLib.UCropFragment.UCropResult result = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.UCropFragment.UCropResult> (native_result, JniHandleOwnership.DoNotTransfer);
			__this.OnCropFinish (result);
		}

		public unsafe void OnCropFinish (UCropFragment.UCropResult result)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null result is passed as IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue ((result == null) ? IntPtr.Zero : ((global::Java.Lang.Object) result).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onCropFinish.(Lcom/pellavex/ucrop/UCropFragment$UCropResult;)V", this, __args);
		}
	}
}
