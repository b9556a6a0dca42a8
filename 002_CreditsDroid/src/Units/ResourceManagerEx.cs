/*
 * Maps a file name to an integer resource id by reading the public field of that name on the given
 * type, or returns 0 when none matches.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Credits.Droid.Units
{
	internal static class ResourceManagerEx
    {
        internal static int IdFromTitle(string title, Type type)
        {
            // Drops the folder and extension, so "images/icon.png" looks up a field named icon.
            string name = Path.GetFileNameWithoutExtension(title);
            int resourceId = GetId(type, name);
            return resourceId;
        }

        private static int GetId(Type type, string propertyName)
        {
            var fields = type.GetFields();

            var memInfo = fields.Select(p => p).FirstOrDefault(p => p.Name == propertyName);

            if (memInfo != null)
                return (int)memInfo.GetValue(type);
            return 0;
        }
    }
}
