// Stands in for the Google Maps Android API (Android.Gms.Maps, .Model) and Xamarin.Forms.Maps.Android (MapRenderer,
// FormsMaps.Init): a map view that keeps the markers, lines and camera moves it is given and draws nothing.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class MapView : Android.Views.View
    {
        private readonly GoogleMap _map = new GoogleMap();

        public MapView(Context context) : base(context)
        {
        }

        /// <summary>
        /// The map this view shows: what the screen would draw.
        /// </summary>
        public GoogleMap Map => _map;

        /// <summary>
        /// The map is handed over later, on the UI thread, once it is ready.
        /// </summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(_map));
        }
    }

    public class GoogleMap : Java.Lang.Object
    {
        public IList<Marker> Markers { get; } = new List<Marker>();
        public IList<Polyline> Polylines { get; } = new List<Polyline>();
        public CameraUpdate Camera { get; private set; }

        public interface IOnInfoWindowClickListener
        {
        }

        public interface ICancelableCallback
        {
        }

        public class MarkerClickEventArgs : System.EventArgs
        {
            public MarkerClickEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public bool Handled { get; set; }

            public Marker Marker { get; }
        }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            Markers.Add(marker);
            return marker;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            // Only the points reach the polyline; the colour set on the options is not kept.
            var polyline = new Polyline(this, options.Points);
            Polylines.Add(polyline);
            return polyline;
        }

        public void MoveCamera(CameraUpdate update)
        {
            Camera = update;
        }

        /// <summary>
        /// Takes the new camera at once, ignoring the duration, and never calls the callback, which
        /// Google Maps notifies when the move finishes or is cancelled.
        /// </summary>
        public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback)
        {
            Camera = update;
        }
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLngBounds bounds, float? zoom)
        {
            Bounds = bounds;
            Zoom = zoom;
        }

        public LatLngBounds Bounds { get; }

        public float? Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        /// <summary>
        /// The padding is dropped, whereas Google Maps keeps that margin between the bounds and the
        /// map's edges.
        /// </summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(bounds, null);

        public static CameraUpdate ZoomTo(float zoom) => new CameraUpdate(null, zoom);
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public class LatLngBounds : Java.Lang.Object
    {
        private LatLngBounds(IList<LatLng> points)
        {
            Points = points;
        }

        public IList<LatLng> Points { get; }

        public class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> _points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                _points.Add(point);
                return this;
            }

            /// <summary>
            /// Keeps every included point rather than reducing them to the southwest and northeast
            /// corners as Google Maps' builder does. Building with no points gives empty bounds
            /// here, where Google Maps throws.
            /// </summary>
            public LatLngBounds Build() => new LatLngBounds(_points);
        }
    }

    public class PolylineOptions : Java.Lang.Object
    {
        public IList<LatLng> Points { get; } = new List<LatLng>();

        public int Color { get; private set; }

        public PolylineOptions InvokeColor(int color)
        {
            Color = color;
            return this;
        }

        public PolylineOptions Add(LatLng point)
        {
            Points.Add(point);
            return this;
        }
    }

    public class Polyline : Java.Lang.Object
    {
        private readonly GoogleMap _map;

        internal Polyline(GoogleMap map, IList<LatLng> points)
        {
            _map = map;
            Points = points;
        }

        public IList<LatLng> Points { get; }

        public void Remove()
        {
            _map.Polylines.Remove(this);
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor();
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        /// <summary>
        /// The icon is ignored, whereas Google Maps draws the marker with it.
        /// </summary>
        public MarkerOptions SetIcon(BitmapDescriptor icon) => this;
    }

    public class Marker : Java.Lang.Object
    {
        private readonly GoogleMap _map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            _map = map;
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
        }

        public LatLng Position { get; }
        public string Title { get; }
        public string Snippet { get; }
        public bool IsInfoWindowShown { get; private set; }

        public void ShowInfoWindow() => IsInfoWindowShown = true;

        public void HideInfoWindow() => IsInfoWindowShown = false;

        public void Remove()
        {
            _map.Markers.Remove(this);
        }
    }
}

namespace Xamarin.Forms.Maps.Android
{
    public class MapRenderer : ViewRenderer<Map, global::Android.Gms.Maps.MapView>
    {
        internal override global::Android.Gms.Maps.MapView CreateNativeControl() => new global::Android.Gms.Maps.MapView(Context);
    }
}

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            IsInitialized = true;
        }
    }
}
