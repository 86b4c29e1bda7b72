// Stands in for the Android platform: android.net (Android.Net).
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract partial class Uri : Java.Lang.Object, IComparable, Android.OS.IParcelable
    {
        readonly string text;
        readonly System.Uri parsed;

        protected Uri(string text)
        {
            this.text = text ?? "";
            System.Uri.TryCreate(this.text, UriKind.Absolute, out parsed);
        }

        public static readonly Uri Empty = Parse("");
        public static Uri Parse(string uriString) => new StringUri(uriString);
        public static Uri FromFile(Java.IO.File file) => Parse("file://" + file.AbsolutePath);
        /// <summary>
        /// Escapes through System.Uri.EscapeDataString, which also escapes ! ' ( ) and *. Android's
        /// Uri.encode leaves those characters unencoded.
        /// </summary>
        public static string Encode(string s) => s == null ? null : System.Uri.EscapeDataString(s);
        public static string Decode(string s) => s == null ? null : System.Uri.UnescapeDataString(s);

        public virtual string Scheme
        {
            get
            {
                if (parsed != null) return parsed.Scheme;
                int i = text.IndexOf(':');
                return i > 0 && text.IndexOf('/') > i ? text.Substring(0, i) : null;
            }
        }
        public virtual string Host => parsed?.Host;
        public virtual int Port => parsed == null ? -1 : parsed.IsDefaultPort ? -1 : parsed.Port;
        public virtual string Path => parsed != null ? (parsed.IsFile ? parsed.LocalPath : System.Uri.UnescapeDataString(parsed.AbsolutePath)) : text.Split('?', '#')[0];
        public virtual string EncodedPath => parsed?.AbsolutePath ?? Path;
        public virtual string Query => parsed == null ? null : (parsed.Query.Length > 1 ? System.Uri.UnescapeDataString(parsed.Query.Substring(1)) : null);
        public virtual string EncodedQuery => parsed == null ? null : (parsed.Query.Length > 1 ? parsed.Query.Substring(1) : null);
        public virtual string Fragment => parsed == null ? null : (parsed.Fragment.Length > 1 ? System.Uri.UnescapeDataString(parsed.Fragment.Substring(1)) : null);
        public virtual string Authority => parsed?.Authority;
        public virtual string UserInfo => parsed?.UserInfo;
        public virtual string LastPathSegment => PathSegments.LastOrDefault();
        public virtual IList<string> PathSegments => (Path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();

        public virtual string GetQueryParameter(string key) => QueryPairs().Where(p => p.key == key).Select(p => p.value).FirstOrDefault();

        IEnumerable<(string key, string value)> QueryPairs()
        {
            var q = EncodedQuery;
            if (string.IsNullOrEmpty(q)) yield break;
            foreach (var part in q.Split('&'))
            {
                int i = part.IndexOf('=');
                var k = i < 0 ? part : part.Substring(0, i);
                var v = i < 0 ? "" : part.Substring(i + 1);
                yield return (System.Uri.UnescapeDataString(k.Replace('+', ' ')), System.Uri.UnescapeDataString(v.Replace('+', ' ')));
            }
        }

        public override string ToString() => text;
        public override bool Equals(Java.Lang.Object obj) => obj is Uri u && u.text == text;
        public override int JavaHashCode() => text.GetHashCode();
        public int CompareTo(object obj) => string.CompareOrdinal(text, obj?.ToString());
        public int DescribeContents() => 0;
        public void WriteToParcel(Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => dest.WriteString(text);

        sealed class StringUri : Uri { public StringUri(string s) : base(s) { } }

        [Register("android/net/Uri$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            string scheme, authority, path = "", fragment;
            readonly List<string> query = new List<string>();
            public Builder() { }
            internal Builder(string from)
            {
                if (System.Uri.TryCreate(from, UriKind.Absolute, out var u))
                {
                    scheme = u.Scheme; authority = u.Authority; path = u.AbsolutePath;
                    if (u.Query.Length > 1) query.AddRange(u.Query.Substring(1).Split('&'));
                    if (u.Fragment.Length > 1) fragment = u.Fragment.Substring(1);
                }
                else path = from;
            }
            public Builder Scheme(string scheme) { this.scheme = scheme; return this; }
            public Builder Authority(string authority) { this.authority = authority; return this; }
            /// <summary>
            /// Keeps the path exactly as given, the same as EncodedPath does. Android's
            /// Builder.path encodes every character except '/'.
            /// </summary>
            public Builder Path(string path) { this.path = path; return this; }
            public Builder EncodedPath(string path) { this.path = path; return this; }
            public Builder Fragment(string fragment) { this.fragment = fragment; return this; }
            public Uri Build()
            {
                var s = (scheme != null ? scheme + ":" : "") + (authority != null ? "//" + authority : "") + path
                    + (query.Count > 0 ? "?" + string.Join("&", query) : "") + (fragment != null ? "#" + fragment : "");
                return Parse(s);
            }
            public override string ToString() => Build().ToString();
        }
    }
}
