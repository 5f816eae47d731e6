/*
 * Runs the bound load and crop tasks on generated images and checks both the callback arguments
 * and the pixels written. Tests that run a task give it a Callbacks, which queues each call, then
 * read the result with Next, so each callback is awaited before the next step. Crop reuses the
 * bitmap, EXIF info and input path from an earlier Load result, so a Load comes first. Files go
 * into a temporary folder that Dispose deletes; xUnit makes a new instance per test, so each test
 * has its own folder.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Android.Graphics;
using Android.Runtime;
using Pellavex.UCropLib;
using Pellavex.UCropLib.Callback;
using Pellavex.UCropLib.Model;
using Pellavex.UCropLib.Tasks;
using SkiaSharp;
using Xunit;

namespace UCropNative.Tests
{
	public class UCropTests : IDisposable {
		// A C# implementation of every callback: each call is queued as its method's name and arguments.
		class Callbacks : Java.Lang.Object, IBitmapLoadCallback, IBitmapCropCallback, ICropBoundsChangeListener, IOverlayViewChangeListener, IUCropFragmentCallback {
			readonly BlockingCollection<object[]> calls = new BlockingCollection<object[]> ();

			void Got (params object[] call) => calls.Add (call);
			/// <summary>
			/// BlockingCollection keeps a queue by default, so calls come out in the order made; a
			/// call that never comes fails the test with TimeoutException instead of hanging it.
			/// </summary>
			public object[] Next () => calls.TryTake (out var call, 10000) ? call : throw new TimeoutException ();

			public void OnBitmapLoaded (Bitmap bitmap, ExifInfo exifInfo, string imageInputPath, string imageOutputPath) => Got ("OnBitmapLoaded", bitmap, exifInfo, imageInputPath, imageOutputPath);
			public void OnFailure (Java.Lang.Exception bitmapWorkerException) => Got ("OnFailure", bitmapWorkerException.Message);
			public void OnBitmapCropped (Android.Net.Uri resultUri, int offsetX, int offsetY, int imageWidth, int imageHeight) => Got ("OnBitmapCropped", resultUri.Path, offsetX, offsetY, imageWidth, imageHeight);
			public void OnCropFailure (Java.Lang.Throwable bitmapCropException) => Got ("OnCropFailure", bitmapCropException.Message);
			public void OnCropAspectRatioChanged (float cropRatio) => Got ("OnCropAspectRatioChanged", cropRatio);
			public void OnCropRectUpdated (RectF cropRect) => Got ("OnCropRectUpdated", cropRect);
			public void LoadingProgress (bool showLoader) => Got ("LoadingProgress", showLoader);
			public void OnCropFinish (UCropFragment.UCropResult result) => Got ("OnCropFinish", result);
		}

		readonly string folder = Directory.CreateTempSubdirectory ().FullName;

		public void Dispose () => Directory.Delete (folder, true);

		// 200 by 100: red top left, lime top right, blue bottom left, white bottom right; a JPEG gets an EXIF orientation.
		string Image (string name, SKEncodedImageFormat format, SKEncodedOrigin orientation = SKEncodedOrigin.TopLeft)
		{
			using var bitmap = new SKBitmap (200, 100);
			bitmap.Erase (SKColors.White);
			bitmap.Erase (SKColors.Red, new SKRectI (0, 0, 100, 50));
			bitmap.Erase (SKColors.Lime, new SKRectI (100, 0, 200, 50));
			bitmap.Erase (SKColors.Blue, new SKRectI (0, 50, 100, 100));
			byte[] encoded = bitmap.Encode (format, 100).ToArray (), exif = { 0xFF, 0xE1, 0, 34, 0x45, 0x78, 0x69, 0x66, 0, 0, 0x4D, 0x4D, 0, 42, 0, 0, 0, 8, 0, 1, 1, 0x12, 0, 3, 0, 0, 0, 1, 0, (byte) orientation, 0, 0, 0, 0, 0, 0 };
			string path = Path.Combine (folder, name);
			// The EXIF segment goes in after the first two bytes, the JPEG start-of-image marker;
			// other formats are written unchanged.
			File.WriteAllBytes (path, format == SKEncodedImageFormat.Jpeg ? [.. encoded [..2], .. exif, .. encoded [2..]] : encoded);
			return path;
		}

		static object[] Load (Callbacks callbacks, string path, int maxSize)
		{
			// Loading never writes the output Uri; only its path, /out.png, comes back as the
			// fifth queued item.
			new BitmapLoadTask (Android.App.Application.Context, Android.Net.Uri.Parse ("file://" + path), Android.Net.Uri.Parse ("file:///out.png"), maxSize, maxSize, callbacks).Execute ();
			return callbacks.Next ();
		}

		static object[] Crop (Callbacks callbacks, object[] loaded, RectF cropRect, RectF imageRect, int maxSize, string output)
		{
			// Indexes follow the order OnBitmapLoaded queues: 1 the bitmap, 2 the EXIF info, 3 the
			// input path. Scale is 1, angle 0, and a maxSize of 0 sets no size limit.
			var bitmap = (Bitmap) loaded [1];
			new BitmapCropTask (bitmap, new ImageState (cropRect, imageRect, 1, 0), new CropParameters (maxSize, maxSize, Bitmap.CompressFormat.Png, 100, (string) loaded [3], output, (ExifInfo) loaded [2]), callbacks).Execute ();
			return callbacks.Next ();
		}

		// The colour at x, y of the image file, each channel taken as 0 or 255.
		static SKColor Pixel (string path, int x, int y)
		{
			var c = SKBitmap.Decode (path).GetPixel (x, y);
			// Thresholding lets filtered or compressed colours equal SKColors such as Lime; alpha
			// is always 255.
			return new SKColor ((byte) (c.Red > 127 ? 255 : 0), (byte) (c.Green > 127 ? 255 : 0), (byte) (c.Blue > 127 ? 255 : 0));
		}

		[Fact]
		public void LoadsSampledThenCropsInFilePixels ()
		{
			var callbacks = new Callbacks ();
			string input = Image ("in.png", SKEncodedImageFormat.Png), output = Path.Combine (folder, "out.png");
			// The file is 200 by 100 and the limit is 100: sample size 1 leaves 200, over the
			// limit, so it doubles to 2, giving 100 by 50.
			var loaded = Load (callbacks, input, 100);
			var bitmap = (Bitmap) loaded [1];
			Assert.Equal (("OnBitmapLoaded", 100, 50, input, "/out.png"), (loaded [0], bitmap.Width, bitmap.Height, loaded [3], loaded [4]));

			// The view is half the file's width, so scale is 0.5: offsets 25 / 0.5 = 50 and 12.5 /
			// 0.5 = 25, size 100 by 50. Output 10, 10 is file 60, 35, red; 90, 40 is file 140, 65,
			// white.
			var cropped = Crop (callbacks, loaded, new RectF (25, 12.5f, 75, 37.5f), new RectF (0, 0, 100, 50), 0, output);
			Assert.Equal (new object [] { "OnBitmapCropped", output, 50, 25, 100, 50 }, cropped);
			Assert.Equal ((100, 50), (SKBitmap.Decode (output).Width, SKBitmap.Decode (output).Height));
			Assert.Equal ((SKColors.Red, SKColors.White), (Pixel (output, 10, 10), Pixel (output, 90, 40)));

			// A result larger than the maximum size is scaled down to fit it.
			Assert.Equal (new object [] { "OnBitmapCropped", output, 20, 10, 40, 20 }, Crop (callbacks, loaded, new RectF (25, 12.5f, 75, 37.5f), new RectF (0, 0, 100, 50), 40, output));
			Assert.Equal ((SKColors.Lime, SKColors.Blue), (Pixel (output, 35, 2), Pixel (output, 2, 18)));
		}

		[Fact]
		public void CropCImgTurnsAndScalesBeforeTheCut ()
		{
			string input = Image ("in.png", SKEncodedImageFormat.Png), output = Path.Combine (folder, "out.webp");
			// Turning 200 by 100 by 90 degrees and halving gives a 50 by 100 canvas, whose lower
			// 50 by 50 is cut. Output 5, 5 comes from file 110, 90, white, and 45, 45 from 190,
			// 10, lime.
			Assert.True (BitmapCropTask.CropCImg (input, output, 0, 50, 50, 50, 90, 0.5f, Bitmap.CompressFormat.Webp.Ordinal (), 100, 0, 1));
			Assert.Equal ((50, 50, SKEncodedImageFormat.Webp), (SKBitmap.Decode (output).Width, SKBitmap.Decode (output).Height, SKCodec.Create (output).EncodedFormat));
			Assert.Equal ((SKColors.White, SKColors.Lime), (Pixel (output, 5, 5), Pixel (output, 45, 45)));
		}

		[Fact]
		public void AppliesTheExifOrientationOnLoadAndCrop ()
		{
			var callbacks = new Callbacks ();
			string input = Image ("in.jpg", SKEncodedImageFormat.Jpeg, SKEncodedOrigin.RightTop), output = Path.Combine (folder, "out.png");
			var loaded = Load (callbacks, input, 1000);
			Assert.Equal ((100, 200), (((Bitmap) loaded [1]).Width, ((Bitmap) loaded [1]).Height));
			// With 90 EXIF degrees, the file's height of 100 is the upright width, so scale is 100
			// / 100 = 1. Output 10, 10 comes from file 10, 90, blue, and 90, 190 from 190, 10,
			// lime.
			Assert.Equal (new object [] { "OnBitmapCropped", output, 0, 0, 100, 200 }, Crop (callbacks, loaded, new RectF (0, 0, 100, 200), new RectF (0, 0, 100, 200), 0, output));
			Assert.Equal ((SKColors.Blue, SKColors.Lime), (Pixel (output, 10, 10), Pixel (output, 90, 190)));
		}

		[Fact]
		public void FailuresReachTheFailureCallbacks ()
		{
			var callbacks = new Callbacks ();
			string missing = Path.Combine (folder, "missing.png");
			Assert.Equal (new object [] { "OnFailure", "Can't read the image at " + missing }, Load (callbacks, missing, 100));

			var loaded = Load (callbacks, Image ("in.png", SKEncodedImageFormat.Png), 100);
			// A 0, 0, 0, 0 image rect counts as empty because left is not less than right, so the
			// crop fails before the missing output path matters.
			Assert.Equal (new object [] { "OnCropFailure", "CurrentImageRect is empty" }, Crop (callbacks, loaded, new RectF (0, 0, 10, 10), new RectF (0, 0, 0, 0), 0, missing));
		}

		[Fact]
		public void JavaCallsReachTheCSharpListeners ()
		{
			var callbacks = new Callbacks ();
			var rect = new RectF (1, 2, 3, 4);
			// The handle of a new Java UCropResult is compared at the end with the Handle that
			// OnCropFinish receives, showing that both wrap the same Java object.
			IntPtr result = JNIEnv.StartCreateInstance ("com/pellavex/ucrop/UCropFragment$UCropResult", "()V");
			JNIEnv.CallVoidMethod (callbacks.Handle, "onCropAspectRatioChanged", "(F)V", 1.5f);
			JNIEnv.CallVoidMethod (callbacks.Handle, "onCropRectUpdated", "(Landroid/graphics/RectF;)V", rect);
			JNIEnv.CallVoidMethod (callbacks.Handle, "loadingProgress", "(Z)V", true);
			JNIEnv.CallVoidMethod (callbacks.Handle, "onCropFinish", "(Lcom/pellavex/ucrop/UCropFragment$UCropResult;)V", result);
			Assert.Equal (new object [] { "OnCropAspectRatioChanged", 1.5f }, callbacks.Next ());
			Assert.Equal (new object [] { "OnCropRectUpdated", rect }, callbacks.Next ());
			Assert.Equal (new object [] { "LoadingProgress", true }, callbacks.Next ());
			Assert.Equal (result, ((UCropFragment.UCropResult) callbacks.Next () [1]).Handle);

			var implementor = new IOverlayViewChangeListenerImplementor (this);
			object sender = null;
			RectF raised = null;
			// The implementor turns onCropRectUpdated into its Handler event, whose sender is the
			// object given to its constructor, here the test class.
			implementor.Handler += (s, e) => (sender, raised) = (s, e.CropRect);
			JNIEnv.CallVoidMethod (implementor.Handle, "onCropRectUpdated", "(Landroid/graphics/RectF;)V", rect);
			Assert.Equal ((this, rect), (sender, raised));
		}
	}
}
