/*
 * Wraps the Java ImageState class and lets C# create one from a crop rectangle, the current image
 * rectangle, a scale and an angle. The public constructor packs these four values into JNI
 * arguments, has the Java constructor build the object, and adopts the returned reference as this
 * wrapper's handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Pellavex.UCropLib.Model
{
	[global::Android.Runtime.Register ("com/pellavex/ucrop/model/ImageState", DoNotGenerateAcw=true)]
	public class ImageState : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/ucrop/model/ImageState", typeof (ImageState));

		protected ImageState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/graphics/RectF;Landroid/graphics/RectF;FF)V", "")]
		public unsafe ImageState (global::Android.Graphics.RectF cropRect, global::Android.Graphics.RectF currentImageRect, float currentScale, float currentAngle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side is creating this object as a peer, and
			// running the Java constructor again would make a second object.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((cropRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cropRect).Handle);
			__args [1] = new JniArgumentValue ((currentImageRect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currentImageRect).Handle);
			__args [2] = new JniArgumentValue (currentScale);
			__args [3] = new JniArgumentValue (currentAngle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/graphics/RectF;Landroid/graphics/RectF;FF)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/graphics/RectF;Landroid/graphics/RectF;FF)V", this, __args);
		}
	}
}
