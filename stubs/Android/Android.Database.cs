// Stands in for the Android platform: android.database (Android.Database).
using Android.Runtime;

namespace Android.Database
{
    public interface ICursor : IJavaObject, IDisposable
    {
        int Count { get; }
        int Position { get; }
        bool MoveToFirst();
        bool MoveToNext();
        bool MoveToPosition(int position);
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        bool IsNull(int columnIndex);
        string[] GetColumnNames();
        bool IsClosed { get; }
        void Close();
    }
}

namespace Android.Database
{
    [Register("android/database/ContentObserver", DoNotGenerateAcw = true)]
    public abstract class ContentObserver : Java.Lang.Object
    {
        protected ContentObserver(Android.OS.Handler handler) { }
    }

    [Register("android/database/DataSetObserver", DoNotGenerateAcw = true)]
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }
}
