using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Credits.Controls
{
    /// <summary>
    /// Map that also draws RouteCoordinates as a line (see the platform MapViewRenderer, which
    /// watches the property by this exact name).
    /// </summary>
    public class CustomMap : Xamarin.Forms.Maps.Map
    {
        public static readonly BindableProperty RouteCoordinatesProperty =
            BindableProperty.Create(nameof(RouteCoordinates), typeof(List<Position>), typeof(CustomMap));

        public List<Position> RouteCoordinates
        {
            get { return (List<Position>)GetValue(RouteCoordinatesProperty); }
            set { SetValue(RouteCoordinatesProperty, value); }
        }

        /// <summary>
        /// Set by MapBehavior when it places more than two pins.
        /// </summary>
        public bool IsManyPins { get; set; }
    }
}
