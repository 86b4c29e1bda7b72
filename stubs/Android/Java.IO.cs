// Stands in for the Android platform: java.io as Xamarin.Android binds it (Java.IO), on the local file system.
using Android.Runtime;

namespace Java.IO
{
    public interface ISerializable : IJavaObject { }

    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object, ISerializable, IComparable
    {
        readonly string path;
        public File(string pathname) { path = pathname ?? ""; }
        public File(string parent, string child) { path = System.IO.Path.Combine(parent ?? "", child ?? ""); }
        public File(File parent, string child) : this(parent?.path, child) { }
        public File(Java.Net.URI uri) : this(new System.Uri(uri.ToString()).LocalPath) { }
        public static readonly string Separator = "/";
        public virtual string Path => path;
        public virtual string AbsolutePath => System.IO.Path.GetFullPath(path);
        public virtual string Name => System.IO.Path.GetFileName(path.TrimEnd('/'));
        public virtual string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);
        public virtual bool IsDirectory => System.IO.Directory.Exists(path);
        public virtual bool IsFile => System.IO.File.Exists(path);
        public virtual bool Exists() => IsFile || IsDirectory;
        /// <summary>
        /// True for any existing path here, without the permission check Java makes.
        /// </summary>
        public virtual bool CanWrite() => Exists();
        public virtual long Length() => IsFile ? new System.IO.FileInfo(path).Length : 0;
        /// <summary>
        /// CreateDirectory also makes missing parents, so Mkdir succeeds where Java's mkdir returns
        /// false for an absent parent.
        /// </summary>
        public virtual bool Mkdir() { if (Exists()) return false; System.IO.Directory.CreateDirectory(path); return true; }
        public virtual bool Mkdirs() => Mkdir();
        public virtual bool Delete()
        {
            if (IsFile) { System.IO.File.Delete(path); return true; }
            if (IsDirectory && !System.IO.Directory.EnumerateFileSystemEntries(path).Any()) { System.IO.Directory.Delete(path); return true; }
            return false;
        }
        public virtual string[] List() => IsDirectory ? System.IO.Directory.GetFileSystemEntries(path).Select(System.IO.Path.GetFileName).ToArray() : null;
        public virtual Java.Net.URI ToURI() => new Java.Net.URI("file://" + AbsolutePath);
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            var dir = directory?.AbsolutePath ?? System.IO.Path.GetTempPath();
            System.IO.Directory.CreateDirectory(dir);
            // Takes any prefix, where Java throws IllegalArgumentException for a prefix shorter
            // than three characters.
            var p = System.IO.Path.Combine(dir, prefix + Guid.NewGuid().ToString("N") + (suffix ?? ".tmp"));
            System.IO.File.Create(p).Dispose();
            return new File(p);
        }
        public static File CreateTempFile(string prefix, string suffix) => CreateTempFile(prefix, suffix, null);
        public override string ToString() => path;
        public override bool Equals(Java.Lang.Object obj) => obj is File f && f.path == path;
        public override int JavaHashCode() => path.GetHashCode();
        public int CompareTo(object obj) => string.CompareOrdinal(path, (obj as File)?.path);
    }

    [Register("java/io/FileOutputStream", DoNotGenerateAcw = true)]
    public class FileOutputStream : Java.Lang.Object
    {
        readonly System.IO.FileStream stream;
        public FileOutputStream(File file) { stream = new System.IO.FileStream(file.AbsolutePath, System.IO.FileMode.Create); }
        public virtual void Write(byte[] b, int off, int len) => stream.Write(b, off, len);
        public virtual void Flush() => stream.Flush();
        public virtual void Close() => stream.Dispose();
    }

    [Register("java/io/IOException", DoNotGenerateAcw = true)]
    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, Java.Lang.Throwable cause) : base(message, cause) { }
        public IOException(Java.Lang.Throwable cause) : base(cause) { }
        public IOException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }
}

namespace Java.Net
{
    [Register("java/net/URI", DoNotGenerateAcw = true)]
    public sealed class URI : Java.Lang.Object
    {
        readonly string text;
        public URI(string str) { text = str; }
        public static URI Create(string str) => new URI(str);
        public string Scheme => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.Scheme : null;
        public string Host => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.Host : null;
        public string Path => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.AbsolutePath : text;
        public override string ToString() => text;
    }
}

namespace Java.IO
{
    [Register("java/io/FileDescriptor", DoNotGenerateAcw = true)]
    public sealed class FileDescriptor : Java.Lang.Object
    {
    }
}
