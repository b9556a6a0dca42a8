/*
 * A ListView that works as a plain tap list, passing each tapped item to TappedCommand.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// List that runs TappedCommand with the tapped item and keeps no selection.
    /// </summary>
    public class NoSelectionListView : ListView
    {
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(NoSelectionListView));

        public NoSelectionListView()
        {
            ItemTapped += (sender, e) =>
            {
                TappedCommand?.Execute(e.Item);
                // The command runs without a CanExecute check. Clearing the selection afterwards
                // removes the row highlight.
                SelectedItem = null;
            };
        }

        public ICommand TappedCommand
        {
            get { return (ICommand)GetValue(TappedCommandProperty); }
            set { SetValue(TappedCommandProperty, value); }
        }
    }
}
