using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Frame for the rounded, shadowed input and menu boxes.
    /// </summary>
    public class ShadowFrame : Frame
    {
    }
}
