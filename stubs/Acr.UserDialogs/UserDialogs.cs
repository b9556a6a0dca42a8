// Stands in for Acr.UserDialogs: alerts, confirms, toasts and loading indicators are written to
// standard output and kept in UserDialogs.Shown; a confirm answers OK.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IProgressDialog Loading(string title = null);

        IDisposable Alert(string message, string title = null, string okText = null);

        Task AlertAsync(string message, string title = null, string okText = null);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null);

        IDisposable Toast(string title);
    }

    public interface IProgressDialog : IDisposable
    {
        void Show();

        void Hide();
    }

    /// <summary>
    /// One dialog shown: its kind ("alert", "confirm", "toast", "loading"), title and message.
    /// </summary>
    public class DialogRecord
    {
        public string Kind { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }

        public override string ToString() => "[" + Kind + "] " + (Title == null ? "" : Title + ": ") + Message;
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogs();

        /// <summary>
        /// Every dialog shown, oldest first.
        /// </summary>
        public static List<DialogRecord> Shown { get; } = new List<DialogRecord>();

        public IProgressDialog Loading(string title = null)
        {
            var dialog = new ProgressDialog(title);
            dialog.Show();
            return dialog;
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            Record("alert", title, message);
            // Disposing this does nothing in this stub, unlike Acr.UserDialogs, where it closes
            // the alert.
            return new ProgressDialog(null);
        }

        public Task AlertAsync(string message, string title = null, string okText = null)
        {
            Record("alert", title, message);
            // Completes at once in this stub; in Acr.UserDialogs the task completes only when the
            // user dismisses the alert.
            return Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            Record("confirm", title, message);
            Console.WriteLine("[confirm] answered OK");
            // Always true here, and okText and cancelText are ignored; in Acr.UserDialogs the
            // user's tap decides, with false for cancel.
            return Task.FromResult(true);
        }

        public IDisposable Toast(string title)
        {
            Record("toast", null, title);
            return new ProgressDialog(null);
        }

        internal static void Record(string kind, string title, string message)
        {
            var record = new DialogRecord { Kind = kind, Title = title, Message = message };
            lock (Shown) Shown.Add(record);
            Console.WriteLine(record);
        }

        private class ProgressDialog : IProgressDialog
        {
            private readonly string _title;
            private bool _isShown;

            public ProgressDialog(string title)
            {
                _title = title;
            }

            public void Show()
            {
                _isShown = true;
                Record("loading", null, _title ?? "shown");
            }

            public void Hide()
            {
                if (!_isShown) return;
                _isShown = false;
                Record("loading", null, "hidden");
            }

            public void Dispose() => Hide();
        }
    }
}
