/*
 * Lists the states a scan can be in; Unknown comes first, so it is the default value.
 */
using NControl.Controls;
using Xamarin.Forms;

namespace Credits.Controls
{
    public enum EScanStatus
    {
        Unknown,
        Scan,
        Pause,
        Stop,
    }
}
