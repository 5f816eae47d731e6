using Android.Runtime;

namespace Pellavex.UCropLib.Callback
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='OverlayViewChangeListener']"
	[Register ("com/pellavex/ucrop/callback/OverlayViewChangeListener", "", "Pellavex.UCropLib.Callback.IOverlayViewChangeListenerInvoker")]
	public interface IOverlayViewChangeListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='OverlayViewChangeListener']/method[@name='onCropRectUpdated' and count(parameter)=1 and parameter[1][@type='android.graphics.RectF']]"
		[Register ("onCropRectUpdated", "(Landroid/graphics/RectF;)V", "GetOnCropRectUpdated_Landroid_graphics_RectF_Handler:Pellavex.UCropLib.Callback.IOverlayViewChangeListenerInvoker, uCropNative")]
		void OnCropRectUpdated (global::Android.Graphics.RectF cropRect);
	}
}
