// Stands in for Plugin.Share: the share sheet; each message shared is kept in CrossShare.Shared and printed.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static IShare Current { get; } = new ShareSheet();

        /// <summary>
        /// Messages handed to the share sheet.
        /// </summary>
        public static List<ShareMessage> Shared { get; } = new List<ShareMessage>();
    }

    internal class ShareSheet : IShare
    {
        public Task<bool> Share(ShareMessage message)
        {
            lock (CrossShare.Shared) CrossShare.Shared.Add(message);
            Console.WriteLine("[share] " + message.Title + " | " + message.Text + " | " + message.Url);
            return Task.FromResult(true);
        }
    }
}

namespace Plugin.Share.Abstractions
{
    public interface IShare
    {
        Task<bool> Share(ShareMessage message);
    }

    public class ShareMessage
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Url { get; set; }
    }
}
