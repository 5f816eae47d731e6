using Android.Runtime;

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
}
