/*
 * Wraps an existing Java ExifInfo object by handle; CropParameters passes its Java reference into
 * its constructor.
 */
using System;
using Android.Runtime;

namespace Pellavex.UCropLib.Model
{
	[global::Android.Runtime.Register ("com/pellavex/ucrop/model/ExifInfo", DoNotGenerateAcw=true)]
	public class ExifInfo : global::Java.Lang.Object {
		protected ExifInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
