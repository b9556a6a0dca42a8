/*
 * Resolves Avenir font names per platform once, at class initialization: iOS gets the font name,
 * Android a font file then '#' and the family, Windows Phone an empty string.
 */
using Xamarin.Forms;

namespace Credits
{
    public class Styles
    {
        public static readonly string FontAvenirBook = Device.OnPlatform(
            iOS: "Avenir-Book", 
            Android: "Avenir-Book.ttf#Avenir-Book",
            WinPhone: "");
    
        public static readonly string FontAvenirMedium = Device.OnPlatform(
            iOS: "Avenir-Medium",
            Android: "Avenir-Medium.ttf#Avenir-Medium",
            WinPhone: "");
    
        public static readonly string FontAvenirHeavy = Device.OnPlatform(
            iOS: "Avenir-Heavy",
            Android: "Avenir-Heavy.ttf#Avenir-Heavy",
            WinPhone: "");
    }
}
