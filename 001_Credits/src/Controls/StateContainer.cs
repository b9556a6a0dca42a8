/*
 * Shows the content of one of its Conditions, chosen by State. The choice is made again when State
 * changes and when the Conditions collection changes, so conditions added from XAML after State is
 * bound are still considered.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Shows the content of the condition whose Is matches State (compared by name, so XAML
    /// strings match enum values).
    /// </summary>
    [ContentProperty(nameof(Conditions))]
    public class StateContainer : ContentView
    {
        public static readonly BindableProperty StateProperty =
            BindableProperty.Create(nameof(State), typeof(object), typeof(StateContainer),
                propertyChanged: (bindable, oldValue, newValue) => ((StateContainer)bindable).ChooseCondition());

        public StateContainer()
        {
            Conditions.CollectionChanged += (sender, e) => ChooseCondition();
        }

        public object State
        {
            get { return GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public ObservableCollection<StateCondition> Conditions { get; } = new ObservableCollection<StateCondition>();

        private void ChooseCondition()
        {
            // Comparing ToString results lets Is="Loading" in XAML match an enum value Loading.
            // The first match wins, and if nothing matches the container is emptied.
            var condition = Conditions.FirstOrDefault(c => c.Is?.ToString() == State?.ToString());
            // Returning early when that view is already shown keeps Appearing from firing again.
            if (Content == condition?.Content)
            {
                return;
            }

            Content = condition?.Content;
            condition?.Appearing?.Invoke(condition.Content);
        }
    }
}
