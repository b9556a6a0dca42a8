/*
 * A content view that turns a tap anywhere on it into a command call. A single
 * TapGestureRecognizer is attached in the constructor. On each tap it runs the bound Command with
 * CommandParameter, so any content can act as a button.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Content view that runs Command with CommandParameter when tapped.
    /// </summary>
    public class ClickableContentView : ContentView
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ClickableContentView));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ClickableContentView));

        public ClickableContentView()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                // With no command bound, or with CanExecute returning false for the current
                // parameter, the tap does nothing.
                if (Command != null && Command.CanExecute(CommandParameter))
                {
                    Command.Execute(CommandParameter);
                }
            };
            GestureRecognizers.Add(tap);
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
    }
}
