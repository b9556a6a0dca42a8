using System;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// One state of a StateContainer: the view shown while the container's State equals Is.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class StateCondition
    {
        public object Is { get; set; }

        public View Content { get; set; }

        /// <summary>
        /// Called with Content each time it is shown.
        /// </summary>
        public Action<View> Appearing { get; set; }
    }
}
