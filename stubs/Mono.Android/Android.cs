// Stand-in for Mono.Android's Java.Lang and Android classes that the bindings use. These framework objects are
// their own Java object and their own peer; a Bitmap holds a SkiaSharp bitmap.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;
using SkiaSharp;

namespace Java.Lang
{
	public class Object : IJavaObject {
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		public Object ()
		{
			SetHandle (JNIEnv.NewRef (this), JniHandleOwnership.TransferLocalRef);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		public virtual Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			JNIEnv.peers [value] = this;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		// The registered peer, else a new peer of T for the Java object.
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.peers.GetValueOrDefault (handle) as T ?? (T) Activator.CreateInstance (typeof (T), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}
	}

	public sealed class Void : Object {
	}

	public class Throwable : Object {
		public Throwable (string message) { Message = message; }
		public string Message { get; }
	}

	public class Exception : Throwable {
		public Exception (string message) : base (message) {}
	}
}

namespace Android.OS
{
	public abstract class AsyncTask : Java.Lang.Object {
		protected AsyncTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		protected abstract Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params);

		// There is no main looper here: the Java task's doInBackground runs on a pool thread, then its onPostExecute.
		public AsyncTask Execute (params Java.Lang.Object[] @params)
		{
			// Android throws IllegalStateException when execute is called on a task that is
			// running or finished; this stub has no such check and queues the work again.
			var task = JNIEnv.Deref (Handle);
			ThreadPool.QueueUserWorkItem (_ => JNIEnv.Call (task, "onPostExecute", JNIEnv.Call (task, "doInBackground", new object [] { @params })));
			return this;
		}
	}
}

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object {
	}
}

namespace Android.App
{
	public class Application : global::Android.Content.Context {
		/// <summary>
		/// In Android this gives the running application's context; in this stub it is one new
		/// Application made when the class is first used.
		/// </summary>
		public static global::Android.Content.Context Context { get; } = new Application ();
	}
}

namespace Android.Net
{
	public sealed class Uri : Java.Lang.Object {
		readonly string uriString;

		Uri (string uriString) { this.uriString = uriString; }

		public static Uri Parse (string uriString) => new Uri (uriString);

		System.Uri Parsed => !uriString.StartsWith ("/") && System.Uri.TryCreate (uriString, UriKind.Absolute, out var uri) ? uri : null;

		public string Scheme => Parsed?.Scheme;

		public string Path => Parsed?.LocalPath ?? uriString;

		public override string ToString () => uriString;
	}
}

namespace Android.Graphics
{
	public sealed class Bitmap : Java.Lang.Object {
		internal Bitmap (SKBitmap skBitmap) { SKBitmap = skBitmap; }

		internal SKBitmap SKBitmap { get; }

		public int Width => SKBitmap.Width;

		public int Height => SKBitmap.Height;

		public sealed class CompressFormat : Java.Lang.Object {
			readonly int ordinal;

			CompressFormat (int ordinal) { this.ordinal = ordinal; }

			public static CompressFormat Jpeg { get; } = new CompressFormat (0);
			public static CompressFormat Png { get; } = new CompressFormat (1);
			/// <summary>
			/// Android also has WEBP_LOSSY and WEBP_LOSSLESS, with ordinals 3 and 4; this stub
			/// stops at WEBP.
			/// </summary>
			public static CompressFormat Webp { get; } = new CompressFormat (2);

			public int Ordinal () => ordinal;
		}
	}

	public sealed class RectF : Java.Lang.Object {
		public float Left, Top, Right, Bottom;

		public RectF (float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public bool IsEmpty => Left >= Right || Top >= Bottom;

		public float Width () => Right - Left;

		public float Height () => Bottom - Top;
	}
}
