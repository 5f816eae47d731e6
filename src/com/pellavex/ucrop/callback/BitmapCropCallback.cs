using System;
using Android.Runtime;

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
		void OnCropFailure (global::Java.Lang.Throwable newName);
	}
}
