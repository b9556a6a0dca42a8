/*
 * References Akavache's SQLite blob cache type from a class marked Preserve; the static
 * constructor throws if it ever runs.
 */
using System;
using Akavache.Sqlite3;
using FFImageLoading.Forms.Droid;

namespace Credits.Droid
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve()
		{
			throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
		}
	}

	public class PreserveAttribute : Attribute
	{
		public PreserveAttribute()
		{
		}
	}
}
