/*
 * Exposes one shared seven-day TimeSpan, named for the events cache.
 */
using System;
namespace Credits
{
	public static class CacheTimeSpan
    {
		public static readonly TimeSpan Events = TimeSpan.FromDays(7);
    }
}
