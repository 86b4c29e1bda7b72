// Stands in for the Android platform: android.text.style, Html, Linkify, Patterns and DateUtils
// (Android.Text.Style, Android.Text, Android.Text.Util, Android.Text.Format, Android.Util).
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Text.Style
{
    [Register("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle() { }
        protected CharacterStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void UpdateDrawState(TextPaint tp);
    }

    [Register("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
    public abstract class MetricAffectingSpan : CharacterStyle
    {
        protected MetricAffectingSpan() { }
        public abstract void UpdateMeasureState(TextPaint textPaint);
        public override void UpdateDrawState(TextPaint tp) => UpdateMeasureState(tp);
    }

    [Register("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
    public abstract partial class ClickableSpan : CharacterStyle
    {
        protected ClickableSpan() { }
        protected ClickableSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void OnClick(View widget);
        public override void UpdateDrawState(TextPaint ds) { ds.Color = ds.LinkColor; ds.UnderlineText = true; }
    }

    [Register("android/text/style/URLSpan", DoNotGenerateAcw = true)]
    public partial class URLSpan : ClickableSpan
    {
        public URLSpan(string url) { URL = url; }
        protected URLSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual string URL { get; }
        /// <summary>Opens the link as Android does: an ACTION_VIEW intent for its URL.</summary>
        public override void OnClick(View widget) => widget?.Context?.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }

    [Register("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color) { ForegroundColor = color; }
        public ForegroundColorSpan(int color) { ForegroundColor = new Color(color); }
        public virtual Color ForegroundColor { get; }
        public override void UpdateDrawState(TextPaint tp) => tp.Color = ForegroundColor;
    }

    [Register("android/text/style/BackgroundColorSpan", DoNotGenerateAcw = true)]
    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Color color) { BackgroundColor = color; }
        public virtual Color BackgroundColor { get; }
        public override void UpdateDrawState(TextPaint tp) => tp.BgColor = BackgroundColor;
    }

    [Register("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style) { Style = style; }
        public virtual TypefaceStyle Style { get; }
        public override void UpdateMeasureState(TextPaint textPaint) => textPaint.Typeface = Typeface.Create(textPaint.Typeface, Style);
    }

    [Register("android/text/style/RelativeSizeSpan", DoNotGenerateAcw = true)]
    public class RelativeSizeSpan : MetricAffectingSpan
    {
        public RelativeSizeSpan(float proportion) { SizeChange = proportion; }
        public virtual float SizeChange { get; }
        public override void UpdateMeasureState(TextPaint textPaint) => textPaint.TextSize *= SizeChange;
    }

    [Register("android/text/style/AbsoluteSizeSpan", DoNotGenerateAcw = true)]
    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size) { Size = size; }
        public AbsoluteSizeSpan(int size, bool dip) { Size = size; Dip = dip; }
        public virtual int Size { get; }
        public virtual bool Dip { get; }
        /// <summary>
        /// The dip flag is ignored: Size always goes in as pixels, whereas Android multiplies it by
        /// the paint's density when Dip is true.
        /// </summary>
        public override void UpdateMeasureState(TextPaint textPaint) => textPaint.TextSize = Size;
    }

    [Register("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
    public class UnderlineSpan : CharacterStyle
    {
        public override void UpdateDrawState(TextPaint tp) => tp.UnderlineText = true;
    }

    [Register("android/text/style/StrikethroughSpan", DoNotGenerateAcw = true)]
    public class StrikethroughSpan : CharacterStyle
    {
        public override void UpdateDrawState(TextPaint tp) => tp.StrikeThruText = true;
    }

    [Register("android/text/style/TypefaceSpan", DoNotGenerateAcw = true)]
    public class TypefaceSpan : MetricAffectingSpan
    {
        public TypefaceSpan(string family) { Family = family; }
        public TypefaceSpan(Typeface typeface) { Typeface = typeface; }
        public virtual string Family { get; }
        public virtual Typeface Typeface { get; }
        /// <summary>
        /// Built from Family, the typeface is always the normal style and replaces the paint's,
        /// which drops bold or italic set by an outer span; Android creates the family in the
        /// paint's current style.
        /// </summary>
        public override void UpdateMeasureState(TextPaint textPaint) => textPaint.Typeface = Typeface ?? Typeface.Create(Family, TypefaceStyle.Normal);
    }

    /// <summary>
    /// Unlike Android's ImageSpan, which is a MetricAffectingSpan that draws the drawable in place
    /// of its text, this one is not a CharacterStyle, is never drawn, and drops the alignment
    /// argument.
    /// </summary>
    [Register("android/text/style/ImageSpan", DoNotGenerateAcw = true)]
    public class ImageSpan : Java.Lang.Object
    {
        public ImageSpan(Android.Graphics.Drawables.Drawable drawable) { Drawable = drawable; }
        public ImageSpan(Android.Graphics.Drawables.Drawable drawable, SpanAlign verticalAlignment) { Drawable = drawable; }
        public ImageSpan(Android.Content.Context context, Bitmap bitmap) { Drawable = new Android.Graphics.Drawables.BitmapDrawable(bitmap); }
        public virtual Android.Graphics.Drawables.Drawable Drawable { get; }
    }

    public enum SpanAlign { Bottom = 0, Baseline = 1, Center = 2 }

    public interface ILineBackgroundSpan : IJavaObject
    {
        void DrawBackground(Canvas canvas, Paint paint, int left, int right, int top, int baseline, int bottom, Java.Lang.ICharSequence text, int start, int end, int lineNumber);
    }

}

namespace Android.Text
{
    [Flags] public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63, SeparatorLineBreakParagraph = 1 }

    /// <summary>Turns HTML into styled text: tags become spans or line breaks, entities are decoded.</summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);
        /// <summary>
        /// Only the tags in the switch below make spans here; Android also styles font, headings,
        /// blockquote, sub, sup and tt, and turns img into an image span.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var result = new SpannableStringBuilder();
            var open = new Stack<(string tag, int start, string href)>();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(source ?? "", @"<(/?)([a-zA-Z0-9]+)([^>]*)>|([^<]+)|<"))
            {
                if (m.Groups[4].Success || m.Value == "<")
                {
                    var text = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(m.Value, @"\s+", " "));
                    result.Append(text);
                    continue;
                }
                var tag = m.Groups[2].Value.ToLowerInvariant();
                bool closing = m.Groups[1].Length > 0;
                if (tag == "br") { result.Append("\n"); continue; }
                if (!closing)
                {
                    if ((tag == "p" || tag == "div" || tag == "li") && result.Length() > 0 && result.CharAt(result.Length() - 1) != '\n') result.Append("\n");
                    var href = System.Text.RegularExpressions.Regex.Match(m.Groups[3].Value, "href\\s*=\\s*[\"']([^\"']*)[\"']");
                    open.Push((tag, result.Length(), href.Success ? System.Net.WebUtility.HtmlDecode(href.Groups[1].Value) : null));
                    continue;
                }
                while (open.Count > 0)
                {
                    var o = open.Pop();
                    int end = result.Length();
                    Java.Lang.Object span = o.tag switch
                    {
                        "b" or "strong" => new Style.StyleSpan(TypefaceStyle.Bold),
                        "i" or "em" or "cite" or "dfn" => new Style.StyleSpan(TypefaceStyle.Italic),
                        "u" => new Style.UnderlineSpan(),
                        "s" or "strike" or "del" => new Style.StrikethroughSpan(),
                        "big" => new Style.RelativeSizeSpan(1.25f),
                        "small" => new Style.RelativeSizeSpan(0.8f),
                        "a" when o.href != null => new Style.URLSpan(o.href),
                        _ => null,
                    };
                    if (span != null && end > o.start) result.SetSpan(span, o.start, end, SpanTypes.ExclusiveExclusive);
                    if (o.tag == tag) break;
                }
                if (tag == "p" || tag == "div") result.Append(flags == FromHtmlOptions.ModeLegacy && tag == "p" ? "\n\n" : "\n");
            }
            var s = result.ToString();
            int trim = s.Length - s.TrimEnd('\n').Length;
            if (trim > 0) result.Delete(s.Length - trim, s.Length);
            return result;
        }
    }
}

namespace Android.Util
{
    public static class Patterns
    {
        public static readonly Java.Util.Regex.Pattern WebUrl = Java.Util.Regex.Pattern.Compile(
            @"((?:(?:https?|rtsp|ftp)://(?:[a-zA-Z0-9$\-_.+!*'(),;?&=]|%[0-9a-fA-F]{2})*(?:@)?)?)?(?:[a-zA-Z0-9](?:[a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,63}(?::\d{1,5})?(?:[/?#](?:[a-zA-Z0-9;/?:@&=#~\-.+!*'(),_$%])*)?", Java.Util.Regex.Pattern.CaseInsensitive);
        public static readonly Java.Util.Regex.Pattern EmailAddress = Java.Util.Regex.Pattern.Compile(@"[a-zA-Z0-9+._%\-]{1,256}@[a-zA-Z0-9][a-zA-Z0-9\-]{0,64}(\.[a-zA-Z0-9][a-zA-Z0-9\-]{0,25})+");
        public static readonly Java.Util.Regex.Pattern Phone = Java.Util.Regex.Pattern.Compile(@"(\+[0-9]+[\- .]*)?(\([0-9]+\)[\- .]*)?([0-9][0-9\- .]+[0-9])");
    }
}

namespace Android.Text.Util
{
    /// <summary>Finds links in text and marks them with URL spans.</summary>
    public static class Linkify
    {
        /// <summary>
        /// Unlike Android, existing URL spans are kept and overlapping matches are not pruned, so
        /// the host of an email address also gets a web link; MapAddresses is ignored.
        /// </summary>
        public static bool AddLinks(ISpannable text, MatchOptions mask)
        {
            bool found = false;
            var s = text.ToString();
            void Mark(Java.Util.Regex.Pattern p, Func<string, string> url)
            {
                var m = p.Matcher(s);
                while (m.Find()) { text.SetSpan(new Style.URLSpan(url(m.Group())), m.Start(), m.End(), SpanTypes.ExclusiveExclusive); found = true; }
            }
            if (mask.HasFlag(MatchOptions.WebUrls)) Mark(Android.Util.Patterns.WebUrl, u => u.Contains("://") ? u : "http://" + u);
            if (mask.HasFlag(MatchOptions.EmailAddresses)) Mark(Android.Util.Patterns.EmailAddress, u => "mailto:" + u);
            if (mask.HasFlag(MatchOptions.PhoneNumbers)) Mark(Android.Util.Patterns.Phone, u => "tel:" + u);
            return found;
        }

        /// <summary>
        /// Android also sets LinkMovementMethod on the view when it finds links; this stub does
        /// not.
        /// </summary>
        public static bool AddLinks(Android.Widget.TextView text, MatchOptions mask)
        {
            var spannable = new SpannableString(text.TextFormatted);
            if (!AddLinks(spannable, mask)) return false;
            text.TextFormatted = spannable;
            return true;
        }
    }
}

namespace Android.Text.Format
{
    public static class DateUtils
    {

        /// <summary>"MM:SS", or "H:MM:SS" from an hour on.</summary>
        public static string FormatElapsedTime(long elapsedSeconds)
        {
            long h = elapsedSeconds / 3600, m = elapsedSeconds % 3600 / 60, s = elapsedSeconds % 60;
            return h > 0 ? $"{h}:{m:00}:{s:00}" : $"{m:00}:{s:00}";
        }

    }

}
