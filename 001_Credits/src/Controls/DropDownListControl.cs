/*
 * Adds a tappable bar above the category pills of PartnersCategoriesControl. The constructor takes
 * the pills view the base built, binds its visibility to IsShowControl and places it under the
 * bar. The bar shows SelectedFilter and flips IsShowControl on each tap. SelectedFilter and the
 * base's SelectedCategoryItem are kept equal in both directions.
 */
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// The partners' category filter: a bar showing SelectedFilter that opens and closes
    /// (IsShowControl) the category pills of PartnersCategoriesControl. Picking a pill sets
    /// SelectedFilter and closes the pills.
    /// </summary>
    public class DropDownListControl : PartnersCategoriesControl
    {
        /// <summary>
        /// TwoWay lets a view model both set the filter and learn of picks. The callback pushes a
        /// new value down into the pills' selection.
        /// </summary>
        public static readonly BindableProperty SelectedFilterProperty =
            BindableProperty.Create(nameof(SelectedFilter), typeof(string), typeof(DropDownListControl), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((DropDownListControl)bindable).SelectedCategoryItem = (string)newValue);

        public static readonly BindableProperty IsShowControlProperty =
            BindableProperty.Create(nameof(IsShowControl), typeof(bool), typeof(DropDownListControl), false, BindingMode.TwoWay);

        public DropDownListControl()
        {
            var filterLabel = new Label { TextColor = Color.Black, VerticalOptions = LayoutOptions.Center };
            filterLabel.SetBinding(Label.TextProperty, new Binding(nameof(SelectedFilter), source: this));

            var filterBar = new ClickableContentView
            {
                HeightRequest = 40,
                Padding = new Thickness(5, 0),
                Content = filterLabel,
                Command = new Command(() => IsShowControl = !IsShowControl)
            };

            // Content still holds what the base constructor built, so this must run before Content
            // is replaced below.
            var pills = Content;
            pills.SetBinding(IsVisibleProperty, new Binding(nameof(IsShowControl), source: this));

            BackgroundColor = Color.White;
            Content = new StackLayout { Spacing = 0, Children = { filterBar, pills } };
        }

        public string SelectedFilter
        {
            get { return (string)GetValue(SelectedFilterProperty); }
            set { SetValue(SelectedFilterProperty, value); }
        }

        public bool IsShowControl
        {
            get { return (bool)GetValue(IsShowControlProperty); }
            set { SetValue(IsShowControlProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // The inequality check ends the round trip: writing SelectedFilter sets
            // SelectedCategoryItem, which lands here again with equal values. Picking "Food"
            // therefore sets the filter and closes the pills, while a filter set from outside only
            // updates the pills.
            if (propertyName == SelectedCategoryItemProperty.PropertyName && SelectedFilter != SelectedCategoryItem)
            {
                SelectedFilter = SelectedCategoryItem;
                IsShowControl = false;
            }
        }
    }
}
