/*
 * Turns Java's onCropRectUpdated calls into a .NET event. The Java class registered here forwards
 * each update to OnCropRectUpdated, which raises Handler with the stored sender.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Pellavex.UCropLib.Callback
{
	/// <summary>
	/// Unlike the invokers, this registration has a Java class of its own, so Java code can hold
	/// and call it.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/pellavex/ucrop/callback/OverlayViewChangeListenerImplementor")]
	internal sealed class IOverlayViewChangeListenerImplementor : global::Java.Lang.Object, global::Pellavex.UCropLib.Callback.IOverlayViewChangeListener {
		object sender;
		public global::System.EventHandler<global::Pellavex.UCropLib.Callback.OverlayViewChangeEventArgs> Handler;

		public IOverlayViewChangeListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pellavex/ucrop/callback/OverlayViewChangeListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnCropRectUpdated (global::Android.Graphics.RectF cropRect)
		{
			// Copying Handler to a local first means a handler removed between the check and the
			// call cannot lead to invoking null.
			var __h = Handler;
			if (__h != null)
				__h (sender, new global::Pellavex.UCropLib.Callback.OverlayViewChangeEventArgs (cropRect));
		}

		/// <summary>
		/// True when no handler is attached.
		/// </summary>
		internal static bool __IsEmpty (IOverlayViewChangeListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
