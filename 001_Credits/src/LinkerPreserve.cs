using System;
using Akavache.Sqlite3;

namespace Credits
{
	/// <summary>
	/// This class is never actually executed, but when Xamarin linking is enabled it does how to ensure types and properties
	/// are preserved in the deployed app.
	/// </summary>
	[Preserve]
	public static class LinkerPreserve
	{
		/// <summary>
		/// Throwing with the SQLitePersistentBlobCache type name gives the linker a reference that
		/// keeps that type.
		/// </summary>
		static LinkerPreserve()
		{
			throw(new Exception(typeof(SQLitePersistentBlobCache).FullName));
		}
	}

	/// <summary>
	/// Declared locally; the linker recognises it by name.
	/// </summary>
	public class PreserveAttribute : Attribute
    {
		public PreserveAttribute()
		{
		}
	}
}
