using System;
using Android.Runtime;

namespace Pellavex.UCropLib
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.ucrop']/class[@name='UCropFragment']"
	[global::Android.Runtime.Register ("com/pellavex/ucrop/UCropFragment", DoNotGenerateAcw=true)]
	public class UCropFragment : global::Java.Lang.Object {
		protected UCropFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.ucrop']/class[@name='UCropFragment.UCropResult']"
		[global::Android.Runtime.Register ("com/pellavex/ucrop/UCropFragment$UCropResult", DoNotGenerateAcw=true)]
		public class UCropResult : global::Java.Lang.Object {
			protected UCropResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
