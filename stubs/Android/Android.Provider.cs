// Stands in for Android.Provider.MediaStore: the device gallery, a folder of JPEG files.
using System.IO;
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    public static class MediaStore
    {
        public static class Images
        {
            public static class Media
            {
                private static readonly string Gallery = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "credits-gallery");

                /// <summary>
                /// Saves the bitmap to the gallery and returns its content URI.
                /// </summary>
                public static string InsertImage(ContentResolver cr, Bitmap source, string title, string description)
                {
                    lock (Gallery)
                    {
                        Directory.CreateDirectory(Gallery);
                        var id = Directory.GetFiles(Gallery).Length + 1;
                        using (var file = File.Create(System.IO.Path.Combine(Gallery, id + ".jpg")))
                            source.Compress(Bitmap.CompressFormat.Jpeg, 90, file);
                        return "content://media/external/images/media/" + id;
                    }
                }
            }
        }
    }
}
