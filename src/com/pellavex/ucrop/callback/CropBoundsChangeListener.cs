/*
 * Lets Java report a new crop aspect ratio to a C# listener, and lets managed code call a
 * Java-only listener, passing the single float either way.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Callback
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='CropBoundsChangeListener']"
	[Register ("com/pellavex/ucrop/callback/CropBoundsChangeListener", "", "Pellavex.UCropLib.Callback.ICropBoundsChangeListenerInvoker")]
	public interface ICropBoundsChangeListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='CropBoundsChangeListener']/method[@name='onCropAspectRatioChanged' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onCropAspectRatioChanged", "(F)V", "GetOnCropAspectRatioChanged_FHandler:Pellavex.UCropLib.Callback.ICropBoundsChangeListenerInvoker, uCropNative")]
		void OnCropAspectRatioChanged (float cropRatio);
	}

	/// <summary>
	/// Proxy for a Java listener without a managed class; calls go to Java by method name and
	/// signature.
	/// </summary>
	[global::Android.Runtime.Register ("com/pellavex/ucrop/callback/CropBoundsChangeListener", DoNotGenerateAcw=true)]
	internal class ICropBoundsChangeListenerInvoker : global::Java.Lang.Object, ICropBoundsChangeListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/callback/CropBoundsChangeListener", typeof (ICropBoundsChangeListenerInvoker));

		public ICropBoundsChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_onCropAspectRatioChanged_F;
		/// <summary>
		/// Created on the first request and reused after that; the runtime binds it to Java's
		/// onCropAspectRatioChanged.
		/// </summary>
		static Delegate GetOnCropAspectRatioChanged_FHandler ()
		{
			if (cb_onCropAspectRatioChanged_F == null)
				cb_onCropAspectRatioChanged_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_OnCropAspectRatioChanged_F);
			return cb_onCropAspectRatioChanged_F;
		}

		/// <summary>
		/// The float arrives as a plain value, so only the target object needs wrapping before the
		/// call.
		/// </summary>
		static void n_OnCropAspectRatioChanged_F (IntPtr jnienv, IntPtr native__this, float cropRatio)
		{
			global::Pellavex.UCropLib.Callback.ICropBoundsChangeListener __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Callback.ICropBoundsChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCropAspectRatioChanged (cropRatio);
		}

		public unsafe void OnCropAspectRatioChanged (float cropRatio)
		{
			// One stack slot holds the ratio, and it needs no release after the call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (cropRatio);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onCropAspectRatioChanged.(F)V", this, __args);
		}
	}
}
