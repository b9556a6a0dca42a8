// Stands in for Android.Graphics: real bitmaps (decode, sample, compress) through SkiaSharp; Canvas, Paint and
// Path draw nothing (no screen), and Color and ColorDrawable only carry their values.
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(SKBitmap pixels)
        {
            Pixels = pixels;
        }

        internal SKBitmap Pixels { get; }

        public int Width => Pixels.Width;

        public int Height => Pixels.Height;

        public enum CompressFormat
        {
            Jpeg,
            Png
        }

        /// <summary>
        /// Always returns true, while Android's Compress returns false when it cannot write the
        /// image.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (var image = SKImage.FromBitmap(Pixels))
            using (var data = image.Encode(format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, quality))
            {
                data.SaveTo(stream);
            }
            return true;
        }

        public void Recycle()
        {
            Pixels.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            Pixels.Dispose();
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        /// <summary>
        /// Null when the bytes are no image, or with InJustDecodeBounds (then only OutWidth/OutHeight are set).
        /// InSampleSize is rounded down to a power of two, as the decoder does: 3 samples every 2nd pixel.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            using (var stream = new MemoryStream(data, offset, length))
            using (var codec = SKCodec.Create(stream))
            {
                if (codec == null)
                    return null;
                var sample = 1;
                while (sample * 2 <= (opts?.InSampleSize ?? 1))
                    sample *= 2;
                int width = System.Math.Max(1, codec.Info.Width / sample), height = System.Math.Max(1, codec.Info.Height / sample);
                if (opts != null)
                {
                    // These sizes already divide by the sample size, even with InJustDecodeBounds
                    // set, whereas Android then reports the unscaled size of the image.
                    opts.OutWidth = width;
                    opts.OutHeight = height;
                    if (opts.InJustDecodeBounds)
                        return null;
                }
                var full = SKBitmap.Decode(codec);
                if (sample == 1)
                    return new Bitmap(full);
                using (full)
                    return new Bitmap(full.Resize(new SKImageInfo(width, height), SKSamplingOptions.Default));
            }
        }
    }

    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public static Color Transparent => new Color(0, 0, 0, 0);

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    public class Paint : Java.Lang.Object
    {
        public enum Style
        {
            Fill,
            Stroke
        }

        public float StrokeWidth { get; set; }

        /// <summary>
        /// The colour is ignored, whereas Android's Paint keeps it and reports it through its Color
        /// property.
        /// </summary>
        public void SetARGB(int a, int r, int g, int b)
        {
        }

        public void SetStyle(Style style)
        {
        }
    }

    public class Path : Java.Lang.Object
    {
        public void MoveTo(float x, float y)
        {
        }

        public void LineTo(float x, float y)
        {
        }

        public void QuadTo(float x1, float y1, float x2, float y2)
        {
        }

        public void Close()
        {
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public void DrawPath(Path path, Paint paint)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
