// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Graphics.
// A bitmap is a plain ARGB pixel array; Compress and BitmapFactory use System.Drawing (libgdiplus
// under Mono) to write and read image files. Views draw nothing of themselves here; a canvas takes
// what the app draws (OnDraw) at the view's place in the layout.
using System;
using System.IO;

namespace Android.Graphics
{
	public struct Color
	{
		private readonly int argb;

		public Color(int argb)
		{
			this.argb = argb;
		}

		public static Color White => new Color(unchecked((int)0xFFFFFFFF));

		public static Color Black => new Color(unchecked((int)0xFF000000));

		public int ToArgb()
		{
			return argb;
		}

		public static implicit operator int(Color color)
		{
			return color.argb;
		}
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		private readonly int[] pixels;

		private Bitmap(int width, int height)
		{
			Width = width;
			Height = height;
			pixels = new int[width * height];
		}

		public int Width { get; }

		public int Height { get; }

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			if (width <= 0 || height <= 0)
			{
				throw new ArgumentException("width and height must be > 0");
			}
			return new Bitmap(width, height);
		}

		// Nearest-neighbour scaling.
		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			Bitmap dst = CreateBitmap(dstWidth, dstHeight, Config.Argb8888);
			for (int y = 0; y < dstHeight; y++)
			{
				for (int x = 0; x < dstWidth; x++)
				{
					dst.pixels[y * dstWidth + x] = src.pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
				}
			}
			return dst;
		}

		public int GetPixel(int x, int y)
		{
			return pixels[y * Width + x];
		}

		public void SetPixel(int x, int y, int color)
		{
			pixels[y * Width + x] = color;
		}

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Width, Height))
			{
				for (int y = 0; y < Height; y++)
				{
					for (int x = 0; x < Width; x++)
					{
						image.SetPixel(x, y, System.Drawing.Color.FromArgb(pixels[y * Width + x]));
					}
				}
				image.Save(stream, format == CompressFormat.Png ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			return true;
		}

		internal static Bitmap Decode(string path)
		{
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(path))
			{
				Bitmap bitmap = new Bitmap(image.Width, image.Height);
				for (int y = 0; y < image.Height; y++)
				{
					for (int x = 0; x < image.Width; x++)
					{
						bitmap.pixels[y * image.Width + x] = image.GetPixel(x, y).ToArgb();
					}
				}
				return bitmap;
			}
		}

		internal void Fill(int left, int top, int right, int bottom, int color)
		{
			for (int y = Math.Max(0, top); y < Math.Min(Height, bottom); y++)
			{
				for (int x = Math.Max(0, left); x < Math.Min(Width, right); x++)
				{
					pixels[y * Width + x] = color;
				}
			}
		}

		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config();
			public static readonly Config Rgb565 = new Config();

			private Config()
			{
			}
		}

		public enum CompressFormat
		{
			Jpeg = 0,
			Png = 1
		}
	}

	public static class BitmapFactory
	{
		// Null when the file is missing or not an image, as on Android.
		public static Bitmap DecodeFile(string pathName)
		{
			try
			{
				return File.Exists(pathName) ? Bitmap.Decode(pathName) : null;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}

	public class Paint : Java.Lang.Object
	{
		public Color Color { get; set; } = Color.Black;

		public float StrokeWidth { get; set; } = 1f;

		internal Style PaintStyle { get; private set; } = Style.Fill;

		public void SetStyle(Style style)
		{
			PaintStyle = style;
		}

		public enum Style
		{
			Fill = 0,
			Stroke = 1,
			FillAndStroke = 2
		}
	}

	// A polyline figure: MoveTo starts a stroke, LineTo extends it.
	public class Path : Java.Lang.Object
	{
		internal readonly System.Collections.Generic.List<System.Collections.Generic.List<float[]>> strokes = new System.Collections.Generic.List<System.Collections.Generic.List<float[]>>();

		public void MoveTo(float x, float y)
		{
			strokes.Add(new System.Collections.Generic.List<float[]> { new[] { x, y } });
		}

		public void LineTo(float x, float y)
		{
			if (strokes.Count == 0)
			{
				MoveTo(0, 0);
			}
			strokes[strokes.Count - 1].Add(new[] { x, y });
		}

		public void Reset()
		{
			strokes.Clear();
		}
	}

	public class Canvas : Java.Lang.Object
	{
		private readonly Bitmap bitmap;

		// Origin and clip (left, top, right, bottom) in the bitmap; a view drawn into the canvas
		// moves them to its place (DrawChild).
		private int originX;
		private int originY;
		private int[] clip;

		public Canvas(Bitmap bitmap)
		{
			this.bitmap = bitmap;
			clip = new[] { 0, 0, bitmap.Width, bitmap.Height };
		}

		public int Width => bitmap.Width;

		public int Height => bitmap.Height;

		// Runs draw with the origin at the child's top left and the clip narrowed to its bounds.
		internal void DrawChild(int left, int top, int width, int height, Action draw)
		{
			int oldX = originX, oldY = originY;
			int[] oldClip = clip;
			originX += left;
			originY += top;
			clip = new[] { Math.Max(clip[0], originX), Math.Max(clip[1], originY), Math.Min(clip[2], originX + width), Math.Min(clip[3], originY + height) };
			try
			{
				draw();
			}
			finally
			{
				originX = oldX;
				originY = oldY;
				clip = oldClip;
			}
		}

		private void Fill(int left, int top, int right, int bottom, int color)
		{
			bitmap.Fill(Math.Max(clip[0], originX + left), Math.Max(clip[1], originY + top), Math.Min(clip[2], originX + right), Math.Min(clip[3], originY + bottom), color);
		}

		public void DrawColor(Color color)
		{
			Fill(-originX, -originY, bitmap.Width - originX, bitmap.Height - originY, color);
		}

		// Each segment is drawn as a line of the paint's stroke width.
		public void DrawPath(Path path, Paint paint)
		{
			int half = Math.Max(0, (int)(paint.StrokeWidth / 2));
			foreach (var stroke in path.strokes)
			{
				for (int i = 0; i < stroke.Count; i++)
				{
					float[] from = stroke[i == 0 ? 0 : i - 1];
					float[] to = stroke[i];
					int steps = (int)Math.Max(1, Math.Max(Math.Abs(to[0] - from[0]), Math.Abs(to[1] - from[1])));
					for (int s = 0; s <= steps; s++)
					{
						int x = (int)(from[0] + (to[0] - from[0]) * s / steps);
						int y = (int)(from[1] + (to[1] - from[1]) * s / steps);
						Fill(x - half, y - half, x + half + 1, y + half + 1, paint.Color);
					}
				}
			}
		}

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
			int l = (int)left, t = (int)top, r = (int)right, b = (int)bottom;
			if (paint.PaintStyle == Paint.Style.Stroke)
			{
				Fill(l, t, r, t + 1, paint.Color);
				Fill(l, b - 1, r, b, paint.Color);
				Fill(l, t, l + 1, b, paint.Color);
				Fill(r - 1, t, r, b, paint.Color);
			}
			else
			{
				Fill(l, t, r, b, paint.Color);
			}
		}
	}
}
