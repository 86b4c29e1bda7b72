using Akavache.Sqlite3;

namespace Eltaria.Mobile.Core
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve()
		{
			// necessary because this linker preserve does not preserve akavache,
			// might be able to remove once this issue is fixed
			// https://github.com/reactiveui/Akavache/issues/762
			_ = typeof(SQLitePersistentBlobCache).FullName;
			_ = typeof(SQLiteEncryptedBlobCache).FullName;
		}
	}

	/// <summary>
	/// The linker matches this attribute by name, so an empty definition suffices.
	/// </summary>
	public class PreserveAttribute : System.Attribute
	{

	}
}
