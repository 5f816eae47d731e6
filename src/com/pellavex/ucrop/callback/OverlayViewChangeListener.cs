/*
 * Lets Java report an updated crop rectangle to a C# listener, and lets managed code call a
 * Java-only listener, passing the RectF as a JNI handle. The event-args class carries that
 * rectangle to handlers of the event-style implementor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Callback
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='OverlayViewChangeListener']"
	[Register ("com/pellavex/ucrop/callback/OverlayViewChangeListener", "", "Pellavex.UCropLib.Callback.IOverlayViewChangeListenerInvoker")]
	public interface IOverlayViewChangeListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='OverlayViewChangeListener']/method[@name='onCropRectUpdated' and count(parameter)=1 and parameter[1][@type='android.graphics.RectF']]"
		[Register ("onCropRectUpdated", "(Landroid/graphics/RectF;)V", "GetOnCropRectUpdated_Landroid_graphics_RectF_Handler:Pellavex.UCropLib.Callback.IOverlayViewChangeListenerInvoker, uCropNative")]
		void OnCropRectUpdated (global::Android.Graphics.RectF cropRect);
	}

	/// <summary>
	/// Proxy for a Java listener that has no managed class; no Java wrapper class is produced for
	/// it.
	/// </summary>
	[global::Android.Runtime.Register ("com/pellavex/ucrop/callback/OverlayViewChangeListener", DoNotGenerateAcw=true)]
	internal class IOverlayViewChangeListenerInvoker : global::Java.Lang.Object, IOverlayViewChangeListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/callback/OverlayViewChangeListener", typeof (IOverlayViewChangeListenerInvoker));

		public IOverlayViewChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_onCropRectUpdated_Landroid_graphics_RectF_;
		/// <summary>
		/// Built once on the first request and then reused as the delegate for Java's
		/// onCropRectUpdated.
		/// </summary>
		static Delegate GetOnCropRectUpdated_Landroid_graphics_RectF_Handler ()
		{
			if (cb_onCropRectUpdated_Landroid_graphics_RectF_ == null)
				cb_onCropRectUpdated_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCropRectUpdated_Landroid_graphics_RectF_);
			return cb_onCropRectUpdated_Landroid_graphics_RectF_;
		}

		static void n_OnCropRectUpdated_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cropRect)
		{
			global::Pellavex.UCropLib.Callback.IOverlayViewChangeListener __this = global::Java.Lang.Object.GetObject<global::Pellavex.UCropLib.Callback.IOverlayViewChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The RectF handle stays owned by the Java caller; a zero handle gives a null
			// rectangle.
			global::Android.Graphics.RectF cropRect = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_cropRect, JniHandleOwnership.DoNotTransfer);
			__this.OnCropRectUpdated (cropRect);
		}

		public unsafe void OnCropRectUpdated (global::Android.Graphics.RectF cropRect)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null rectangle is sent as IntPtr.Zero, which Java reads as null.
			__args [0] = new JniArgumentValue ((cropRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cropRect).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onCropRectUpdated.(Landroid/graphics/RectF;)V", this, __args);
		}
	}

	// Event args of the implementor's Handler: the crop rectangle that onCropRectUpdated gave.
	public partial class OverlayViewChangeEventArgs : global::System.EventArgs {
		public OverlayViewChangeEventArgs (global::Android.Graphics.RectF cropRect)
		{
			this.cropRect = cropRect;
		}

		/// <summary>
		/// Set only by the constructor and exposed read-only. It holds the same RectF wrapper that
		/// was passed in, not a copy.
		/// </summary>
		global::Android.Graphics.RectF cropRect;
		public global::Android.Graphics.RectF CropRect {
			get { return cropRect; }
		}
	}
}
