/*
 * Builds one tappable image-and-label view per item whenever Items is set to a non-null list, with
 * thin silver dividers between the views. Tapping a view writes that item's ID into ActiveItem.
 * Each image and label is bound to ActiveItem through a converter, so every item's look updates
 * when the active item changes.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Windows.Input;
using Credits.Helpers;

namespace Credits.Controls
{
    public class ImageSwitcher : StackLayout
    {
        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create("ItemTappedCommand", typeof(ICommand), typeof(ImageSwitcher));

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof(IList<ImageSwitcherItemModel>), typeof(ImageSwitcher),
                propertyChanged: OnItemsChanged);

        /// <summary>
        /// Defaults to 1 and is two-way, so a tap also updates whatever the host has bound to
        /// ActiveItem.
        /// </summary>
        public static readonly BindableProperty ActiveItemProperty =
            BindableProperty.Create("ActiveItem", typeof(Int32), typeof(ImageSwitcher), 1, BindingMode.TwoWay);

        public ImageSwitcher()
        {
            VerticalOptions = LayoutOptions.Center;

            Spacing = 0;
        }


        /// <summary>
        /// Each read returns a new Command, but every instance routes to OnItemTapCommand.
        /// </summary>
        public ICommand ItemTapCommand => new Command(OnItemTapCommand);

        public ICommand ItemTappedCommand
        {
            get { return (ICommand)this.GetValue(ItemTappedCommandProperty); }
            set { this.SetValue(ItemTappedCommandProperty, value); }
        }

        public IList<ImageSwitcherItemModel> Items
        {
            get { return (IList<ImageSwitcherItemModel>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public int ActiveItem
        {
            get { return (int)GetValue(ActiveItemProperty); }
            set { SetValue(ActiveItemProperty, value); }
        }

        private void OnItemTapCommand(object obj)
        {
            // The parameter is the item ID set in GetItemView, and unboxing it with this cast
            // requires that ID to be an int.
            ActiveItem = (int)obj;
        }

        private static void OnItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null list leaves the existing children untouched instead of clearing them.
            if (newValue == null)
            {
                return;
            }
            ((ImageSwitcher)bindable).CreateItems();
        }

        private void CreateItems()
        {
            // Clearing first makes a reassigned list replace the old views rather than append to
            // them.
            this.Children.Clear();

            var addDivider = false;

            // The list is read only when Items is assigned, so adding to or removing from the same
            // list later does not rebuild the views.
            foreach (var item in Items)
            {
                // A divider goes before every item except the first, so three items give five
                // children: item, divider, item, divider, item.
                if (addDivider)
                {
                    this.Children.Add(new BoxView()
                    {
                        WidthRequest = 1,
                        BackgroundColor = Color.Silver,
                        VerticalOptions = LayoutOptions.Center,
                        HeightRequest = 45
                    });
                }
                else
                {
                    addDivider = true;
                }

                this.Children.Add(GetItemView(item));
            }
        }

        private View GetItemView(ImageSwitcherItemModel item)
        {
            var tap = new TapGestureRecognizer()
            {
                Command = ItemTapCommand,
                CommandParameter = item.ID
            };

            var stack = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // The recognizer sits on the container, so a tap on either the image or the label
            // counts.
            stack.GestureRecognizers.Add(tap);

            var image = new Image()
            {
                Source = item.InactiveImageSource,
                VerticalOptions = LayoutOptions.End,
                BindingContext = this,
                HeightRequest = 30
            };


            // This binding replaces the inactive source set above, and the converter receives the
            // whole item as its parameter.
            image.SetBinding(Image.SourceProperty,
                new Binding(ActiveItemProperty.PropertyName,
                    BindingMode.OneWay, new ItemImageConverter(), item));

            var label = new Label()
            {
                Text = item.Name,
                FontSize = StyleManager.GetAppResource<double>("FontSize_9"),
                VerticalOptions = LayoutOptions.Start,
                BindingContext = this
            };

            label.SetBinding(Label.TextColorProperty,
                new Binding(ActiveItemProperty.PropertyName,
                    BindingMode.OneWay, new ItemTextColorConverter(), item.ID));


            stack.Children.Add(image);
            stack.Children.Add(label);

            return stack;
        }
    }
}
