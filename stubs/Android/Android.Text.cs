// Stands in for the Android platform: android.text and its parts (Android.Text, .Style, .Method, .Util, .Format).
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public interface ISpanned : ICharSequence
    {
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
        SpanTypes GetSpanFlags(Java.Lang.Object tag);
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
        int NextSpanTransition(int start, int limit, Java.Lang.Class type);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
        void RemoveSpan(Java.Lang.Object what);
    }

    public interface IEditable : ISpannable
    {
        IEditable Append(ICharSequence text);
        IEditable Insert(int where, ICharSequence text);
        IEditable Delete(int st, int en);
        IEditable Replace(int st, int en, ICharSequence text);
        void Clear();
    }

    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18, Paragraph = 51, Composing = 256,
        MarkMark = 17, MarkPoint = 18, PointMark = 33, PointPoint = 34, Priority = 0xff0000, Intermediate = 512, User = unchecked((int)0xff000000),
    }

    /// <summary>Text with spans attached to ranges of it.</summary>
    public abstract class SpannableBase : Java.Lang.Object, ISpannable
    {
        protected readonly System.Text.StringBuilder text;
        protected readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();
        protected SpannableBase(string source)
        {
            text = new System.Text.StringBuilder(source ?? "");
        }
        protected SpannableBase(ICharSequence source) : this(source?.ToString())
        {
            if (source is SpannableBase s) spans.AddRange(s.spans);
        }
        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public ICharSequence SubSequenceFormatted(int start, int end)
        {
            var sub = new SpannableString(text.ToString(start, end - start));
            foreach (var s in spans.Where(s => s.end > start && s.start < end))
                sub.SetSpan(s.what, System.Math.Max(0, s.start - start), System.Math.Min(end, s.end) - start, s.flags);
            return sub;
        }
        public override string ToString() => text.ToString();
        public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// No range check is made: a start or end outside the text, or an end before the start, is
        /// stored as given, whereas Android throws IndexOutOfBoundsException.
        /// </summary>
        public virtual void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { RemoveSpan(what); spans.Add((what, start, end, flags)); }
        public virtual void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => ReferenceEquals(s.what, what));
        public int GetSpanStart(Java.Lang.Object tag) => spans.Where(s => ReferenceEquals(s.what, tag)).Select(s => s.start).DefaultIfEmpty(-1).First();
        public int GetSpanEnd(Java.Lang.Object tag) => spans.Where(s => ReferenceEquals(s.what, tag)).Select(s => s.end).DefaultIfEmpty(-1).First();
        public SpanTypes GetSpanFlags(Java.Lang.Object tag) => spans.Where(s => ReferenceEquals(s.what, tag)).Select(s => s.flags).FirstOrDefault();
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) => spans.Where(s => s.start <= end && s.end >= start && (type == null || type.Is(s.what))).Select(s => s.what).ToArray();
        public T[] GetSpans<T>(int start, int end) => spans.Where(s => s.start <= end && s.end >= start).Select(s => s.what).OfType<T>().ToArray();
        public int NextSpanTransition(int start, int limit, Java.Lang.Class type)
            => spans.Where(s => type == null || type.Is(s.what)).SelectMany(s => new[] { s.start, s.end }).Where(p => p > start && p < limit).DefaultIfEmpty(limit).Min();
        public IReadOnlyList<(Java.Lang.Object what, int start, int end, SpanTypes flags)> Spans => spans;
    }

    [Register("android/text/SpannableString", DoNotGenerateAcw = true)]
    public class SpannableString : SpannableBase
    {
        public SpannableString(string source) : base(source) { }
        public SpannableString(ICharSequence source) : base(source) { }
        public static SpannableString ValueOf(ICharSequence source) => source as SpannableString ?? new SpannableString(source);
    }

    [Register("android/text/SpannedString", DoNotGenerateAcw = true)]
    public sealed class SpannedString : SpannableBase
    {
        public SpannedString(ICharSequence source) : base(source) { }
        public SpannedString(string source) : base(source) { }
    }

    [Register("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
    public class SpannableStringBuilder : SpannableBase, IEditable
    {
        public SpannableStringBuilder() : base("") { }
        public SpannableStringBuilder(string text) : base(text) { }
        public SpannableStringBuilder(ICharSequence text) : base(text) { }
        public IEditable Append(ICharSequence value) => Insert(text.Length, value);
        public SpannableStringBuilder Append(string value) { Insert(text.Length, new Java.Lang.String(value)); return this; }
        public SpannableStringBuilder Append(char value) => Append(value.ToString());
        public SpannableStringBuilder Append(ICharSequence value, Java.Lang.Object what, SpanTypes flags)
        {
            int start = text.Length;
            Append(value);
            SetSpan(what, start, text.Length, flags);
            return this;
        }
        public SpannableStringBuilder Append(string value, Java.Lang.Object what, SpanTypes flags) => Append(new Java.Lang.String(value), what, flags);
        public IEditable Insert(int where, ICharSequence value) => Replace(where, where, value);
        public SpannableStringBuilder Insert(int where, string value) { Replace(where, where, new Java.Lang.String(value)); return this; }
        public IEditable Delete(int st, int en) => Replace(st, en, new Java.Lang.String(""));
        /// <summary>
        /// Span flags are ignored. A span ending exactly at en grows with inserted text, and a span
        /// starting there moves after it, whatever its POINT or MARK flags say. Spans left empty by
        /// a deletion also stay. Android honors the flags and drops empty EXCLUSIVE_EXCLUSIVE
        /// spans.
        /// </summary>
        public IEditable Replace(int st, int en, ICharSequence value)
        {
            var s = value?.ToString() ?? "";
            text.Remove(st, en - st).Insert(st, s);
            int delta = s.Length - (en - st);
            for (int i = 0; i < spans.Count; i++)
            {
                var sp = spans[i];
                int a = sp.start >= en ? sp.start + delta : sp.start > st ? st : sp.start;
                int b = sp.end >= en ? sp.end + delta : sp.end > st ? st + s.Length : sp.end;
                spans[i] = (sp.what, a, b, sp.flags);
            }
            if (value is SpannableBase sb)
                foreach (var sp in sb.Spans) spans.Add((sp.what, sp.start + st, sp.end + st, sp.flags));
            return this;
        }
        public void Clear() { text.Clear(); spans.Clear(); }
    }

    [Register("android/text/TextPaint", DoNotGenerateAcw = true)]
    public class TextPaint : Paint
    {
        public TextPaint() { }
        public TextPaint(PaintFlags flags) : base(flags) { }
        public virtual Color LinkColor { get; set; }
        public virtual int BgColor { get; set; }
    }

    [Register("android/text/Layout", DoNotGenerateAcw = true)]
    public abstract class Layout : Java.Lang.Object
    {
        public abstract int LineCount { get; }
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, TextFlagCapCharacters = 4096, TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384, TextFlagAutoCorrect = 32768, TextFlagAutoComplete = 65536, TextFlagMultiLine = 131072, TextFlagImeMultiLine = 262144,
        TextFlagNoSuggestions = 524288, TextVariationUri = 16, TextVariationEmailAddress = 32, TextVariationPersonName = 96, TextVariationPassword = 128,
        TextVariationVisiblePassword = 144, TextVariationWebEditText = 160, TextVariationFilter = 176, NumberFlagSigned = 4096, NumberFlagDecimal = 8192,
        NumberVariationPassword = 16, TextVariationShortMessage = 64, TextVariationLongMessage = 80,
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;
        public static string Join(string delimiter, IEnumerable<object> tokens) => string.Join(delimiter, tokens);
        public static bool Equals(string a, string b) => a == b;
        public static string HtmlEncode(string s) => System.Net.WebUtility.HtmlEncode(s);

        [Register("android/text/TextUtils$TruncateAt", DoNotGenerateAcw = true)]
        public sealed class TruncateAt : Java.Lang.Object
        {
            readonly string name;
            TruncateAt(string name) { this.name = name; }
            public static readonly TruncateAt End = new TruncateAt("END"), Start = new TruncateAt("START"), Middle = new TruncateAt("MIDDLE"), Marquee = new TruncateAt("MARQUEE");
            public override string ToString() => name;
        }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject { }
    public interface ITransformationMethod : IJavaObject { ICharSequence GetTransformationFormatted(ICharSequence source, Android.Views.View view); }

    /// <summary>
    /// This class has no touch handling, so unlike Android's it never calls OnClick on a
    /// ClickableSpan.
    /// </summary>
    [Register("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        static readonly LinkMovementMethod instance = new LinkMovementMethod();
        public static IMovementMethod Instance => instance;
        public static IMovementMethod GetInstance() => instance;
    }

    [Register("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw = true)]
    public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new ScrollingMovementMethod();
    }

    [Register("android/text/method/PasswordTransformationMethod", DoNotGenerateAcw = true)]
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
        /// <summary>
        /// Returns a fixed string of bullets as long as source, not a view that follows later edits
        /// or briefly shows the last typed character as Android's does.
        /// </summary>
        public ICharSequence GetTransformationFormatted(ICharSequence source, Android.Views.View view) => new Java.Lang.String(new string('•', source?.Length() ?? 0));
    }

    [Register("android/text/method/HideReturnsTransformationMethod", DoNotGenerateAcw = true)]
    public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
        /// <summary>
        /// Returns source unchanged; Android's version replaces each carriage return with a
        /// zero-width no-break space.
        /// </summary>
        public ICharSequence GetTransformationFormatted(ICharSequence source, Android.Views.View view) => source;
    }
}

namespace Android.Text.Util
{
    [Flags] public enum MatchOptions { WebUrls = 1, EmailAddresses = 2, PhoneNumbers = 4, MapAddresses = 8, All = 15 }
}
