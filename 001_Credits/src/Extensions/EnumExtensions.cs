using System;
using Credits.Resources.Strings;

namespace Credits.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The localized name of the value (the Strings entry of the same key), or the value's own
        /// name when there is none. ECategory.None gives Strings.None, the name of the "no filter"
        /// category.
        /// </summary>
        public static string GetName(this Enum value)
        {
            return Strings.ResourceManager.GetString(value.ToString()) ?? value.ToString();
        }
    }
}
