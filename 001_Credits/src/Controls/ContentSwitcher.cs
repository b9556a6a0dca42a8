using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Shows one of Views: ActiveView is 1-based, like the IDs of ImageSwitcher's items. A view
    /// joins the page (and binds) only when it is shown.
    /// </summary>
    public class ContentSwitcher : ContentView
    {
        public static readonly BindableProperty ActiveViewProperty =
            BindableProperty.Create(nameof(ActiveView), typeof(int), typeof(ContentSwitcher), 1,
                propertyChanged: (bindable, oldValue, newValue) => ((ContentSwitcher)bindable).ShowActiveView());

        public ContentSwitcher()
        {
            Views.CollectionChanged += (sender, e) => ShowActiveView();
        }

        public int ActiveView
        {
            get { return (int)GetValue(ActiveViewProperty); }
            set { SetValue(ActiveViewProperty, value); }
        }

        public ObservableCollection<View> Views { get; } = new ObservableCollection<View>();

        private void ShowActiveView()
        {
            Content = Views.ElementAtOrDefault(ActiveView - 1);
        }
    }
}
