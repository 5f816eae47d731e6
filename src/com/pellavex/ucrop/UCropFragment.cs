/*
 * Exposes the Java class UCropFragment and its nested UCropResult to C# as managed wrappers with
 * no public constructor, so instances come from wrapping existing Java objects by handle.
 */
using System;
using Android.Runtime;

namespace Pellavex.UCropLib
{
	[global::Android.Runtime.Register ("com/pellavex/ucrop/UCropFragment", DoNotGenerateAcw=true)]
	public class UCropFragment : global::Java.Lang.Object {
		protected UCropFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("com/pellavex/ucrop/UCropFragment$UCropResult", DoNotGenerateAcw=true)]
		public class UCropResult : global::Java.Lang.Object {
			protected UCropResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
