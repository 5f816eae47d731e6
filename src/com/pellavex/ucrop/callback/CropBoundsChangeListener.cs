using Android.Runtime;

namespace Pellavex.UCropLib.Callback
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='CropBoundsChangeListener']"
	[Register ("com/pellavex/ucrop/callback/CropBoundsChangeListener", "", "Pellavex.UCropLib.Callback.ICropBoundsChangeListenerInvoker")]
	public interface ICropBoundsChangeListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.ucrop.callback']/interface[@name='CropBoundsChangeListener']/method[@name='onCropAspectRatioChanged' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onCropAspectRatioChanged", "(F)V", "GetOnCropAspectRatioChanged_FHandler:Pellavex.UCropLib.Callback.ICropBoundsChangeListenerInvoker, uCropNative")]
		void OnCropAspectRatioChanged (float cropRatio);
	}
}
