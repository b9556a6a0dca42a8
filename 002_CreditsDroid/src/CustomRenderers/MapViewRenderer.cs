/*
 * Draws a route and pin markers on the Android Google map behind a CustomMap. OnElementChanged
 * asks for the GoogleMap and starts DrawRoute at once. DrawRoute builds its polyline from the
 * Forms element, then waits on _mapReady, which OnMapReady completes after storing the map. A
 * RouteCoordinates property change runs DrawRoute again, which first removes the polyline and
 * markers kept from the last run before adding new ones and moving the camera.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps.Android;
using Credits.Droid.CustomRenderers;
using Xamarin.Forms.Platform.Android;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using System.Collections.Generic;
using Xamarin.Forms.Maps;
using Credits.Controls;
using System.Threading.Tasks;
using System.Linq;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(Credits.Controls.CustomMap), typeof(MapViewRenderer))]

namespace Credits.Droid.CustomRenderers
{
	/// <summary>
	/// Get the map view renderer.
	/// </summary>
	public class MapViewRenderer : MapRenderer, IOnMapReadyCallback
	{
		private bool _isDrawnDone;
		private GoogleMap _map;
		private List<Position> _routeCoordinates;
		private CustomMap _formsMap;
		private Polyline _polylineFinal;
		private readonly List<Marker> _markers = new List<Marker>();
		/// <summary>
		/// OnMapReady completes this once and it is never reset, so the first DrawRoute waits for
		/// the map and later ones pass straight through; TrySetResult keeps a repeated callback
		/// from throwing.
		/// </summary>
		private readonly TaskCompletionSource<bool> _mapReady = new TaskCompletionSource<bool>();

		public void OnMapReady(GoogleMap googleMap)
		{
			_map = googleMap;
			_mapReady.TrySetResult(true);
		}

		protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Map> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
			{
				_formsMap = (CustomMap)e.NewElement;
				_routeCoordinates = _formsMap?.RouteCoordinates;
				// GetMapAsync returns at once; DrawRoute below waits for OnMapReady to set _map.
				Control.GetMapAsync(this);
				DrawRoute();
			}
		}

		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			// Takes the element from the sender, so DrawRoute reads the route and pins of the map
			// that raised the change.
			_formsMap = (CustomMap)sender;

			if (e.PropertyName.Equals("RouteCoordinates"))
			{
				DrawRoute();
			}
		}

		private async void DrawRoute()
		{
			// Drops the previous line and markers so redraws don't stack.
			if (_polylineFinal != null)
			{
				_polylineFinal.Remove();
			}
			_markers.ForEach(m => m.Remove());
			_markers.Clear();

			var polylineOptions = new PolylineOptions();
			// Semi-transparent red, given as ARGB with alpha 0x66.
			polylineOptions.InvokeColor(0x66FF0000);
			var routeCoordinates = _formsMap.RouteCoordinates;
			// With no route, the first pin's position becomes a one-point route; the new list
			// stays local and is not written back to the element.
			if (routeCoordinates == null)
			{
				routeCoordinates = new List<Xamarin.Forms.Maps.Position>();
				if (_formsMap.Pins != null && _formsMap.Pins.Count() > 0)
				{
					routeCoordinates.Add(_formsMap.Pins.FirstOrDefault().Position);
				}
			}

			// With neither a route nor a pin, this returns with nothing drawn, after the old
			// overlays were already removed above.
			if (routeCoordinates is null || routeCoordinates.Count == 0)
			{
				return;
			}
			foreach (var position in routeCoordinates)
			{
				polylineOptions.Add(new LatLng(position.Latitude, position.Longitude));
			}

			//Нет возможности понять когда карта будет сразвернута чтобы поставить маркеры.
			await Task.Delay(100);
			await _mapReady.Task;

			// Runs after the 100 ms wait, once OnMapReady has set _map.
			if (_formsMap.Pins != null && _formsMap.Pins.Count() > 0)
			{
				foreach (var pin in _formsMap.Pins)
				{
					MarkerOptions markerOptions = new MarkerOptions();
					markerOptions.SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude));
					markerOptions.SetTitle(pin.Label);
					markerOptions.SetSnippet(pin.Address);
					markerOptions.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.pin_location));
					Marker marker = _map.AddMarker(markerOptions);
					_markers.Add(marker);
					marker.ShowInfoWindow();
				}
			}

			_polylineFinal = _map?.AddPolyline(polylineOptions);

			// The camera bounds use only the first and last points, so a route that bends away
			// between them can fall outside the view; with one point, both corners are the same.
			var lat1 = routeCoordinates.FirstOrDefault().Latitude;
			var lon1 = routeCoordinates.FirstOrDefault().Longitude;
			var lat2 = routeCoordinates.LastOrDefault().Latitude;
			var lon2 = routeCoordinates.LastOrDefault().Longitude;
			var pos1 = new LatLng(lat1, lon1);
			var pos2 = new LatLng(lat2, lon2);

			var builder = new LatLngBounds.Builder().Include(pos1).Include(pos2);
			_map.MoveCamera(CameraUpdateFactory.NewLatLngBounds(builder.Build(), 10));
			// After fitting the bounds with 10 pixels of padding, the camera animates to zoom
			// level 10 over 500 ms, which replaces the zoom the bounds chose.
			_map.AnimateCamera(CameraUpdateFactory.ZoomTo(10), 500, null);

			_isDrawnDone = true;
		}

		private GoogleMap.IOnInfoWindowClickListener OnInfoWindowClickListener()
		{
			return null;
		}

		private void HandleMarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
		{
			e.Handled = true;
			Marker m = e.Marker;
			if (m.IsInfoWindowShown)
				m.HideInfoWindow();
			else m.ShowInfoWindow();
		}
	}
}
