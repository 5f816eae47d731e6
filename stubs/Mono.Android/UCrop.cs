// Stand-in for the wrapped Java library com.pellavex.ucrop: its model and task classes, written from what the
// bindings call, with the image work done by SkiaSharp. Its calls on a callback go through JNIEnv.CallVoidMethod.
using System;
using System.IO;
using Android.Graphics;
using Android.Runtime;
using com.pellavex.ucrop.model;
using SkiaSharp;
using static SkiaSharp.SKEncodedOrigin;

namespace com.pellavex.ucrop.model
{
	public record ExifInfo (int exifOrientation, int exifDegrees, int exifTranslation);

	public record ImageState (RectF cropRect, RectF currentImageRect, float currentScale, float currentAngle);

	public record CropParameters (int maxResultImageSizeX, int maxResultImageSizeY, Bitmap.CompressFormat compressFormat, int compressQuality, string imageInputPath, string imageOutputPath, ExifInfo exifInfo);
}

namespace com.pellavex.ucrop.task
{
#pragma warning disable CS9113 // the context opens content Uris, which are not read here
	public class BitmapLoadTask (Android.Content.Context context, Android.Net.Uri inputUri, Android.Net.Uri outputUri, int requiredWidth, int requiredHeight, object loadCallback) {
		public BitmapWorkerResult doInBackground (object[] @params)
		{
			if (inputUri == null)
				return new BitmapWorkerResult (new Java.Lang.Exception ("Input Uri cannot be null"));
			// Only file Uris are read in this stub. The library also takes other schemes such as
			// content Uris, read through the context.
			if (inputUri.Scheme != "file")
				return new BitmapWorkerResult (new Java.Lang.Exception ("Input Uri is not a file Uri: " + inputUri));
			using var codec = SKCodec.Create (inputUri.Path);
			if (codec == null)
				return new BitmapWorkerResult (new Java.Lang.Exception ("Can't read the image at " + inputUri.Path));
			int sampleSize = 1;
			while (codec.Info.Width / sampleSize > requiredWidth || codec.Info.Height / sampleSize > requiredHeight)
				sampleSize *= 2;
			using var decoded = SKBitmap.Decode (codec);
			using var sampled = decoded.Resize (new SKImageInfo (codec.Info.Width / sampleSize, codec.Info.Height / sampleSize), new SKSamplingOptions (SKFilterMode.Linear));
			var origin = codec.EncodedOrigin;
			int degrees = origin switch { BottomRight or BottomLeft => 180, LeftTop or RightTop => 90, RightBottom or LeftBottom => 270, _ => 0 };
			var exifInfo = new ExifInfo ((int) origin, degrees, origin is TopRight or BottomLeft or LeftTop or RightBottom ? -1 : 1);
			var matrix = BitmapCropTask.Transform (sampled, degrees, exifInfo.exifTranslation, 0, 1, out var size);
			return new BitmapWorkerResult (new Bitmap (BitmapCropTask.Draw (sampled, matrix, size.Width, size.Height)), exifInfo);
		}

		public void onPostExecute (BitmapWorkerResult result)
		{
			if (result.bitmapWorkerException == null)
				JNIEnv.CallVoidMethod (JNIEnv.ToHandle (loadCallback), "onBitmapLoaded", "(Landroid/graphics/Bitmap;Lcom/pellavex/ucrop/model/ExifInfo;Ljava/lang/String;Ljava/lang/String;)V", result.bitmapResult, result.exifInfo, inputUri.Path, outputUri?.Path);
			else
				JNIEnv.CallVoidMethod (JNIEnv.ToHandle (loadCallback), "onFailure", "(Ljava/lang/Exception;)V", result.bitmapWorkerException);
		}

		public record BitmapWorkerResult (Bitmap bitmapResult, ExifInfo exifInfo) {
			public BitmapWorkerResult (Java.Lang.Exception bitmapWorkerException) : this (null, null) { this.bitmapWorkerException = bitmapWorkerException; }

			public readonly Java.Lang.Exception bitmapWorkerException;
		}
	}

	public class BitmapCropTask (Bitmap viewBitmap, ImageState imageState, CropParameters cropParameters, object cropCallback) {
		int cropOffsetX, cropOffsetY, croppedImageWidth, croppedImageHeight;

		public Java.Lang.Throwable doInBackground (object[] @params)
		{
			if (viewBitmap == null)
				return new Java.Lang.Exception ("ViewBitmap is null");
			if (imageState.currentImageRect.IsEmpty)
				return new Java.Lang.Exception ("CurrentImageRect is empty");
			string input = cropParameters.imageInputPath;
			using var codec = SKCodec.Create (input);
			if (codec == null)
				return new Java.Lang.Exception ("Can't read the image at " + input);
			var exif = cropParameters.exifInfo;
			// The view bitmap may be a sampled copy of the file: scale is view pixels to a pixel of the upright file.
			float fileWidth = exif.exifDegrees % 180 == 0 ? codec.Info.Width : codec.Info.Height;
			float scale = imageState.currentScale * viewBitmap.Width / fileWidth;
			RectF crop = imageState.cropRect, image = imageState.currentImageRect;
			float width = crop.Width () / scale, height = crop.Height () / scale, resizeScale = 1;
			int maxX = cropParameters.maxResultImageSizeX, maxY = cropParameters.maxResultImageSizeY;
			if (maxX > 0 && maxY > 0 && (width > maxX || height > maxY))
				resizeScale = Math.Min (maxX / width, maxY / height);
			scale /= resizeScale;
			cropOffsetX = (int) Math.Round ((crop.Left - image.Left) / scale);
			cropOffsetY = (int) Math.Round ((crop.Top - image.Top) / scale);
			croppedImageWidth = (int) Math.Round (crop.Width () / scale);
			croppedImageHeight = (int) Math.Round (crop.Height () / scale);
			bool cropped = cropCImg (input, cropParameters.imageOutputPath, cropOffsetX, cropOffsetY, croppedImageWidth, croppedImageHeight,
				imageState.currentAngle, resizeScale, cropParameters.compressFormat.Ordinal (), cropParameters.compressQuality, exif.exifDegrees, exif.exifTranslation);
			return cropped ? null : new Java.Lang.Exception ("Can't crop the image at " + input);
		}

		public void onPostExecute (Java.Lang.Throwable t)
		{
			if (t == null)
				JNIEnv.CallVoidMethod (JNIEnv.ToHandle (cropCallback), "onBitmapCropped", "(Landroid/net/Uri;IIII)V",
					Android.Net.Uri.Parse (new Uri (Path.GetFullPath (cropParameters.imageOutputPath)).AbsoluteUri), cropOffsetX, cropOffsetY, croppedImageWidth, croppedImageHeight);
			else
				JNIEnv.CallVoidMethod (JNIEnv.ToHandle (cropCallback), "onCropFailure", "(Ljava/lang/Throwable;)V", t);
		}

		// The file made upright by the EXIF degrees and translation, turned by angle about its centre on a canvas
		// that holds it all, scaled by resizeScale; the cut of it at left, top is written in format at quality.
		public static bool cropCImg (string inputPath, string outputPath, int left, int top, int width, int height, float angle, float resizeScale, int format, int quality, int exifDegrees, int exifTranslation)
		{
			using var source = SKBitmap.Decode (inputPath);
			if (source == null)
				return false;
			var matrix = Transform (source, exifDegrees, exifTranslation, angle, resizeScale, out var size);
			if (width <= 0 || height <= 0 || left < 0 || top < 0 || left + width > size.Width || top + height > size.Height)
				return false;
			using var result = Draw (source, matrix.PostConcat (SKMatrix.CreateTranslation (-left, -top)), width, height);
			using var data = result.Encode (new [] { SKEncodedImageFormat.Jpeg, SKEncodedImageFormat.Png, SKEncodedImageFormat.Webp } [format], quality);
			File.WriteAllBytes (outputPath, data.ToArray ());
			return true;
		}

		// Rotation by degrees, a mirror where translation is -1, rotation by angle, then scale, moved so that the
		// bitmap's bounds start at 0, 0; size is the size of those bounds.
		internal static SKMatrix Transform (SKBitmap bitmap, float degrees, float translation, float angle, float scale, out SKSizeI size)
		{
			var matrix = SKMatrix.CreateRotationDegrees (degrees).PostConcat (SKMatrix.CreateScale (translation, 1))
				.PostConcat (SKMatrix.CreateRotationDegrees (angle)).PostConcat (SKMatrix.CreateScale (scale, scale));
			var bounds = matrix.MapRect (new SKRect (0, 0, bitmap.Width, bitmap.Height));
			size = new SKSizeI ((int) Math.Round (bounds.Width), (int) Math.Round (bounds.Height));
			return matrix.PostConcat (SKMatrix.CreateTranslation (-bounds.Left, -bounds.Top));
		}

		internal static SKBitmap Draw (SKBitmap source, SKMatrix matrix, int width, int height)
		{
			var result = new SKBitmap (width, height);
			using var canvas = new SKCanvas (result);
			canvas.Clear ();
			canvas.SetMatrix (matrix);
			canvas.DrawBitmap (source, 0, 0);
			return result;
		}
	}
}
