/*
 * Wraps the Java CropParameters class and builds a new Java instance from C# values: output size
 * limits, compression format and quality, input and output paths, and EXIF data. The two path
 * strings are first copied into Java strings. All seven arguments are then packed in the order the
 * JNI signature gives, and the reference to the new Java object becomes this wrapper's handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Model
{
	[global::Android.Runtime.Register ("com/pellavex/ucrop/model/CropParameters", DoNotGenerateAcw=true)]
	public class CropParameters : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/model/CropParameters", typeof (CropParameters));

		protected CropParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(IILandroid/graphics/Bitmap$CompressFormat;ILjava/lang/String;Ljava/lang/String;Lcom/pellavex/ucrop/model/ExifInfo;)V", "")]
		public unsafe CropParameters (int maxResultImageSizeX, int maxResultImageSizeY, global::Android.Graphics.Bitmap.CompressFormat compressFormat, int compressQuality, string imageInputPath, string imageOutputPath, global::Pellavex.UCropLib.Model.ExifInfo exifInfo) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_imageInputPath = JNIEnv.NewString (imageInputPath);
			IntPtr native_imageOutputPath = JNIEnv.NewString (imageOutputPath);
			// The finally block deletes both local string references even if construction throws,
			// once the Java constructor has had its chance to receive them.
			try {
				// The slot order must match the signature string: indexes 0 and 1 hold the size
				// limits, 2 the format, 3 the quality, 4 and 5 the paths, and 6 the EXIF data.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (maxResultImageSizeX);
				__args [1] = new JniArgumentValue (maxResultImageSizeY);
				__args [2] = new JniArgumentValue ((compressFormat == null) ? IntPtr.Zero : ((global::Java.Lang.Object) compressFormat).Handle);
				__args [3] = new JniArgumentValue (compressQuality);
				__args [4] = new JniArgumentValue (native_imageInputPath);
				__args [5] = new JniArgumentValue (native_imageOutputPath);
				__args [6] = new JniArgumentValue ((exifInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) exifInfo).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(IILandroid/graphics/Bitmap$CompressFormat;ILjava/lang/String;Ljava/lang/String;Lcom/pellavex/ucrop/model/ExifInfo;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IILandroid/graphics/Bitmap$CompressFormat;ILjava/lang/String;Ljava/lang/String;Lcom/pellavex/ucrop/model/ExifInfo;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_imageInputPath);
				JNIEnv.DeleteLocalRef (native_imageOutputPath);
			}
		}
	}
}
