// Stands in for FFImageLoading's Android parts: ExifExtensions.ToRotatedBitmap (real rotation through SkiaSharp)
// and the FFImageLoading.Forms.Droid namespace.
using Android.Graphics;
using SkiaSharp;

namespace FFImageLoading.Extensions
{
    public static class ExifExtensions
    {
        /// <summary>
        /// The bitmap turned clockwise by the given degrees (0, 90, 180 or 270); 0 returns the source itself.
        /// </summary>
        public static Bitmap ToRotatedBitmap(this Bitmap source, int rotationDegrees)
        {
            if (rotationDegrees % 360 == 0)
                return source;
            var sideways = rotationDegrees % 180 != 0;
            var rotated = new SKBitmap(sideways ? source.Height : source.Width, sideways ? source.Width : source.Height);
            using (var canvas = new SKCanvas(rotated))
            {
                canvas.Translate(rotated.Width / 2f, rotated.Height / 2f);
                canvas.RotateDegrees(rotationDegrees);
                canvas.Translate(-source.Width / 2f, -source.Height / 2f);
                canvas.DrawBitmap(source.Pixels, 0, 0);
            }
            return new Bitmap(rotated);
        }
    }
}

namespace FFImageLoading.Forms.Droid
{
    public static class CachedImageRenderer
    {
    }
}
