// Loads INPUT, crops the middle half of the loaded bitmap into OUTPUT and prints the figures, or the failure.
using System;
using System.IO;
using System.Threading;
using Android.Graphics;
using Pellavex.UCropLib.Callback;
using Pellavex.UCropLib.Model;
using Pellavex.UCropLib.Tasks;

var callback = new Callback ();
string input = Path.GetFullPath (args [0]), output = Path.GetFullPath (args [1]);
new BitmapLoadTask (Android.App.Application.Context, Android.Net.Uri.Parse ("file://" + input), Android.Net.Uri.Parse ("file://" + output), 1000, 1000, callback).Execute ();
// Blocks until a load callback sets Done; the Reset after it re-arms the event, so the later Wait
// waits for the crop callback instead of returning at once.
callback.Done.Wait ();
callback.Done.Reset ();
float w = callback.Bitmap.Width, h = callback.Bitmap.Height;
// Any other extension, .jpg or none included, gives JPEG.
var format = Path.GetExtension (output).ToLowerInvariant () switch { ".png" => Bitmap.CompressFormat.Png, ".webp" => Bitmap.CompressFormat.Webp, _ => Bitmap.CompressFormat.Jpeg };
// The first rectangle is the middle half of the bitmap: for 800 by 600 it runs from 200, 150 to
// 600, 450. The second rectangle covers the whole bitmap.
var imageState = new ImageState (new RectF (w / 4, h / 4, w * 3 / 4, h * 3 / 4), new RectF (0, 0, w, h), 1, 0);
new BitmapCropTask (callback.Bitmap, imageState, new CropParameters (0, 0, format, 90, callback.InputPath, output, callback.ExifInfo), callback).Execute ();
callback.Done.Wait ();

class Callback : Java.Lang.Object, IBitmapLoadCallback, IBitmapCropCallback {
	public readonly ManualResetEventSlim Done = new ManualResetEventSlim ();
	public Bitmap Bitmap;
	public ExifInfo ExifInfo;
	public string InputPath;

	public void OnBitmapLoaded (Bitmap bitmap, ExifInfo exifInfo, string imageInputPath, string imageOutputPath)
	{
		(Bitmap, ExifInfo, InputPath) = (bitmap, exifInfo, imageInputPath);
		Console.WriteLine ($"loaded {bitmap.Width}x{bitmap.Height}");
		// Set only after the fields above are written, so the main thread reads them after Wait
		// returns.
		Done.Set ();
	}

	public void OnBitmapCropped (Android.Net.Uri resultUri, int offsetX, int offsetY, int imageWidth, int imageHeight)
	{
		Console.WriteLine ($"cropped {imageWidth}x{imageHeight} at {offsetX},{offsetY} into {resultUri}");
		Done.Set ();
	}

	public void OnFailure (Java.Lang.Exception bitmapWorkerException) => Fail (bitmapWorkerException);

	public void OnCropFailure (Java.Lang.Throwable bitmapCropException) => Fail (bitmapCropException);

	static void Fail (Java.Lang.Throwable failure)
	{
		Console.WriteLine ("failed: " + failure.Message);
		// Exiting ends the process, so a failure never leaves the main thread waiting on Done.
		Environment.Exit (1);
	}
}
