// Stands in for Plugin.Messaging: the e-mail composer; each e-mail opened is kept in CrossMessaging.Sent and printed.
using System;
using System.Collections.Generic;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static IMessaging Current { get; } = new Messaging();

        /// <summary>
        /// Addressees of the e-mails opened in the composer.
        /// </summary>
        public static List<string> Sent { get; } = new List<string>();
    }

    public interface IMessaging
    {
        IEmailTask EmailMessenger { get; }
    }

    public interface IEmailTask
    {
        bool CanSendEmail { get; }

        void SendEmail(string to, string subject = null, string message = null);
    }

    internal class Messaging : IMessaging, IEmailTask
    {
        public IEmailTask EmailMessenger => this;

        public bool CanSendEmail => true;

        public void SendEmail(string to, string subject = null, string message = null)
        {
            lock (CrossMessaging.Sent) CrossMessaging.Sent.Add(to);
            Console.WriteLine("[e-mail] to: " + to + " subject: " + subject + " message: " + message);
        }
    }
}
