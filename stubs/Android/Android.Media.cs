// Stands in for Android.Media's ExifInterface: reads the EXIF orientation tag of a JPEG file.
using System.IO;

namespace Android.Media
{
    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        FlipHorizontal = 2,
        Rotate180 = 3,
        FlipVertical = 4,
        Transpose = 5,
        Rotate90 = 6,
        Transverse = 7,
        Rotate270 = 8
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        private readonly int? _orientation;

        /// <summary>
        /// Reads the file's EXIF block (throws when the file can't be read); other formats have no tags.
        /// </summary>
        public ExifInterface(string filename)
        {
            _orientation = ReadOrientation(File.ReadAllBytes(filename));
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            return tag == TagOrientation && _orientation.HasValue ? _orientation.Value : defaultValue;
        }

        /// <summary>
        /// Walks the JPEG markers to APP1 "Exif", then IFD0 for tag 0x0112.
        /// </summary>
        private static int? ReadOrientation(byte[] b)
        {
            if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
                return null;
            var pos = 2;
            while (pos + 4 <= b.Length && b[pos] == 0xFF)
            {
                int marker = b[pos + 1], size = (b[pos + 2] << 8) | b[pos + 3];
                if (marker == 0xE1 && pos + 10 <= b.Length && b[pos + 4] == 'E' && b[pos + 5] == 'x' && b[pos + 6] == 'i' && b[pos + 7] == 'f')
                {
                    var tiff = pos + 10;
                    var little = b[tiff] == 'I';
                    int U16(int at) => at + 2 > b.Length ? 0 : little ? b[at] | (b[at + 1] << 8) : (b[at] << 8) | b[at + 1];
                    int U32(int at) => little ? U16(at) | (U16(at + 2) << 16) : (U16(at) << 16) | U16(at + 2);
                    var ifd = tiff + U32(tiff + 4);
                    var count = U16(ifd);
                    for (var i = 0; i < count; i++)
                    {
                        var entry = ifd + 2 + i * 12;
                        if (U16(entry) == 0x0112)
                            return U16(entry + 8);
                    }
                    return null;
                }
                if (marker == 0xDA)
                    break;
                pos += 2 + size;
            }
            return null;
        }
    }
}
