/*
 * Keeps a CustomMap's pins in step with a bound list of locations and frames the map around them.
 * Setting ItemsSource to a non-null value calls AddPins, which replaces every pin, sets the map's
 * many-pins flag and then calls PositionMap. PositionMap picks a radius from the first two pins
 * and passes it to SetCenterPosition, which centres on the average of all locations. Every step
 * reads the map through AssociatedObject.
 */
using Credits.Controls;
using Credits.Extensions;
using Credits.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Credits.Behaviors
{
    public class MapBehavior : BindableBehavior<CustomMap>, IDisposable
    {
        #region Properties
        /// <summary>
        /// The change callback is what drives the whole pin refresh.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create<MapBehavior, IEnumerable<ILocationViewModel>>(p => p.ItemsSource, null,
                propertyChanged: ItemsSourceChanged);

        public IEnumerable<ILocationViewModel> ItemsSource 
        {
            get { return (IEnumerable<ILocationViewModel>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        #endregion

        #region Events
        private static void ItemsSourceChanged(BindableObject bindable, IEnumerable oldValue, IEnumerable newValue)
        {
            var behavior = bindable as MapBehavior;
            // A null list returns early, so pins from the previous list stay on the map.
            if (newValue == null || behavior == null)
            {
                return;
            }
            behavior.AddPins();
        }
        #endregion

        public void Dispose()
        {
        }
        #region Private Methods
        void AddPins()
        {
            var mapView = AssociatedObject;

            // Removing from the last index backwards clears the collection without shifting items
            // not yet visited.
            for (var i = mapView.Pins.Count - 1; i >= 0; i--)
            {
                mapView.Pins.RemoveAt(i);
            }

            // ToArray evaluates the selection once, so the count check and the add loop see the
            // same pins.
            var pins = ItemsSource.Select(x => new Pin
            {
                Type = PinType.SearchResult,
                Position = new Position(x.Latitude, x.Longitude),
                Label = x.Title
            }).ToArray();

            // Three locations give true, two give false.
            if (pins.Length > 2)
            {
				mapView.IsManyPins = true;
            }
            else
            {
				mapView.IsManyPins = false;
            }

            foreach (var pin in pins)
            {
                mapView.Pins.Add(pin);
            }

            PositionMap();
        }

        void PositionMap()
        {
            var customMap = AssociatedObject;
            if (ItemsSource == null || !ItemsSource.Any())
            {
                return;
            }

          
                var firstPin = customMap.Pins[0];
                // With two or more pins the radius is the distance between the first two only; a
                // single pin gets a fixed 0.1.
                if (customMap.Pins.Count() > 1)
                {
                    var secondPin = customMap.Pins[1];

                    var distance = firstPin.Position.Latitude.GetDistance(firstPin.Position.Longitude, secondPin.Position.Latitude, secondPin.Position.Longitude, 'M');

                    SetCenterPosition(distance);
                }
                else
                {
                    SetCenterPosition(0.1);
                }
        }

        void SetCenterPosition(double distance)
        {
            // The centre averages every location, not only the first two pins.
            var averageLat = ItemsSource.Average(x => x.Latitude);
            var averageLon = ItemsSource.Average(x => x.Longitude);

            var centerPosition = new Position(averageLat, averageLon);

            var customMap = AssociatedObject;
            
            customMap.MoveToRegion(MapSpan.FromCenterAndRadius(centerPosition, Distance.FromMiles(distance)));
            // The region is applied now and again after 500 ms; returning false makes the timer
            // fire once, then PositionUpdate is sent with true.
            Device.StartTimer(System.TimeSpan.FromMilliseconds(500), () =>
            {
                AssociatedObject.MoveToRegion(MapSpan.FromCenterAndRadius(centerPosition, Distance.FromMiles(distance)));
                MessagingCenter.Send(this, "PositionUpdate", true);
                return false;
            });
        }
        #endregion
    }
}
