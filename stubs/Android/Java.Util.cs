// Stands in for the Android platform: java.util as Xamarin.Android binds it (Java.Util).
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        readonly CultureInfo culture;
        public Locale(string language) : this(language, "") { }
        public Locale(string language, string country) : this(language, country, "") { }
        public Locale(string language, string country, string variant)
        {
            Language = (language ?? "").ToLowerInvariant();
            Country = (country ?? "").ToUpperInvariant();
            Variant = variant ?? "";
            try { culture = CultureInfo.GetCultureInfo(Country.Length > 0 ? Language + "-" + Country : Language); } catch (CultureNotFoundException) { culture = CultureInfo.InvariantCulture; }
        }
        static Locale defaultLocale = FromCulture(CultureInfo.CurrentCulture);
        public static Locale Default { get => defaultLocale; set => defaultLocale = value; }
        public static readonly Locale English = new Locale("en"), Us = new Locale("en", "US"), Uk = new Locale("en", "GB"), German = new Locale("de"), Germany = new Locale("de", "DE"),
            French = new Locale("fr"), France = new Locale("fr", "FR"), Italian = new Locale("it"), Root = new Locale("");
        public static Locale FromCulture(CultureInfo c)
        {
            var parts = c.Name.Split('-');
            return new Locale(parts[0], parts.Length > 1 ? parts[parts.Length - 1] : "");
        }
        public string Language { get; }
        public string Country { get; }
        public string Variant { get; }
        public string DisplayLanguage => culture.IsNeutralCulture || culture == CultureInfo.InvariantCulture ? culture.DisplayName : culture.Parent.DisplayName;
        public string DisplayName => culture.DisplayName;
        /// <summary>
        /// Leaves the variant out, which Java's toString appends after another underscore.
        /// </summary>
        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;
        /// <summary>
        /// Ignores the variant, unlike Java's equals, which also compares variant, script and
        /// extensions.
        /// </summary>
        public override bool Equals(Java.Lang.Object obj) => obj is Locale l && l.ToString() == ToString();
        public override int JavaHashCode() => ToString().GetHashCode();

        public enum Category { Display = 0, Format = 1 }
    }
}
