using System.Collections.Generic;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Content view that receives the raw touches from its platform renderer. An override returns
    /// true when it handled the touch.
    /// </summary>
    public class GestureContentView : ContentView
    {
        public virtual bool TouchesBegan(IEnumerable<NGraphics.Point> points)
        {
            return false;
        }

        public virtual bool TouchesMoved(IEnumerable<NGraphics.Point> points)
        {
            return false;
        }

        public virtual bool TouchesEnded(IEnumerable<NGraphics.Point> points)
        {
            return false;
        }

        public virtual bool TouchesCancelled(IEnumerable<NGraphics.Point> points)
        {
            return false;
        }
    }
}
