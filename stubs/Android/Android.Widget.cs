// Stands in for the Android platform: android.widget (Android.Widget). Widgets keep what is set on them
// and raise their events when the matching action is performed; an edit text's new text puts its cursor at
// the start, as Android's movement method does, before its watchers are told.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public partial class TextView : View
    {
        Java.Lang.ICharSequence text;

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<Android.Text.TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
        public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        readonly List<Android.Text.ITextWatcher> watchers = new List<Android.Text.ITextWatcher>();

        public virtual string Text { get => text?.ToString() ?? ""; set => TextFormatted = value == null ? null : new Java.Lang.String(value); }
        public virtual Java.Lang.ICharSequence TextFormatted
        {
            get => text ?? new Java.Lang.String("");
            set
            {
                var before = Text;
                var after = value?.ToString() ?? "";
                foreach (var w in watchers.ToList()) w.BeforeTextChanged(new Java.Lang.String(before), 0, before.Length, after.Length);
                BeforeTextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(new Java.Lang.String(before), 0, before.Length, after.Length));
                text = value;
                (this as EditText)?.SetSelection(0);
                OnTextChanged(value, 0, before.Length, after.Length);
                foreach (var w in watchers.ToList()) w.OnTextChanged(value, 0, before.Length, after.Length);
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(value, 0, before.Length, after.Length));
                var editable = value as Android.Text.IEditable ?? new Android.Text.SpannableStringBuilder(after);
                foreach (var w in watchers.ToList()) w.AfterTextChanged(editable);
                AfterTextChanged?.Invoke(this, new Android.Text.AfterTextChangedEventArgs(editable));
            }
        }
        public virtual void SetText(string text, BufferType type) => Text = text;
        public virtual void SetText(Java.Lang.ICharSequence text, BufferType type) => TextFormatted = text;
        public virtual void SetText(int resid) => Text = Context?.GetString(resid);
        public virtual void SetText(char[] text, int start, int len) => Text = new string(text, start, len);
        public virtual void Append(string text) => Text += text;
        public virtual void Append(Java.Lang.ICharSequence text) => Text += text?.ToString();
        public virtual int Length() => Text.Length;
        public virtual string Hint { get; set; }
        public virtual float TextSize { get; set; } = 14f;
        public virtual void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources?.DisplayMetrics);
        /// <summary>
        /// Passing false leaves MaxLines unchanged here, while Android's SetSingleLine(false) lifts
        /// the line limit again.
        /// </summary>
        public virtual ColorStateList TextColors { get; private set; } = ColorStateList.ValueOf(Color.Black);
        public virtual void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);
        public void SetTextColor(int color) => SetTextColor(new Color(color));
        public virtual void SetTextColor(ColorStateList colors) => TextColors = colors;
        public virtual ColorStateList HintTextColors { get; private set; }
        public virtual void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);
        public virtual void SetHintTextColor(ColorStateList colors) => HintTextColors = colors;
        public virtual ColorStateList LinkTextColors { get; private set; }
        public virtual void SetLinkTextColor(Color color) => LinkTextColors = ColorStateList.ValueOf(color);
        public virtual Typeface Typeface { get; set; }
        public virtual void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
        public virtual void SetTypeface(Typeface tf) => Typeface = tf;
        public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public virtual int MaxLines { get; set; } = int.MaxValue;
        public virtual int MinLines { get; set; }
        public virtual void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public virtual void SetSingleLine(bool singleLine) { if (singleLine) MaxLines = 1; }
        public virtual void SetSingleLine() => MaxLines = 1;
        /// <summary>
        /// Counts only newline-separated lines, capped at MaxLines, and never wraps by width;
        /// Android counts the lines of the laid-out text.
        /// </summary>
        public virtual int LineCount => string.IsNullOrEmpty(Text) ? 0 : Math.Min(MaxLines, Text.Split('\n').Length);
        /// <summary>
        /// Always 1.2 times the text size, so 14 gives 16.8, truncated to 16; Android takes the
        /// line height from the font metrics and line spacing.
        /// </summary>
        public virtual int LineHeight => (int)(TextSize * 1.2f);
        /// <summary>
        /// Always null here, so code that waits for a layout never gets one; on Android it is set
        /// once the view has been laid out.
        /// </summary>
        public virtual Android.Text.Layout Layout => null;
        public virtual Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
        public virtual Android.Text.InputTypes InputType { get; set; }
        public virtual Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
        public virtual Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        Android.Text.IInputFilter[] filters = Array.Empty<Android.Text.IInputFilter>();
        public virtual bool LinksClickable { get; set; } = true;
        public virtual Android.Text.Util.MatchOptions AutoLinkMask { get; set; }
        public virtual float LetterSpacing { get; set; }
        public virtual bool AllCaps { get; set; }
        public virtual void SetAllCaps(bool allCaps) => AllCaps = allCaps;
        public virtual PaintFlags PaintFlags { get; set; }
        public virtual Color HighlightColor { get; private set; }
        public virtual void SetHighlightColor(Color color) => HighlightColor = color;
        public virtual int MinWidth { get; set; }
        public virtual int MinHeight { get; set; }
        public virtual void SetWidth(int pixels) { MinimumWidth = MinWidth = pixels; }
        public virtual void SetHeight(int pixels) { MinimumHeight = MinHeight = pixels; }
        /// <summary>
        /// Gives a new paint on every call, copying the text size and typeface of that moment. Only
        /// Flags write through to the view, whereas Android hands back the view's own paint.
        /// </summary>
        public virtual TextPaintHolder Paint => new TextPaintHolder(this);
        public virtual bool TextIsSelectable { get; set; }
        /// <summary>
        /// Both SetTextAppearance overloads do nothing in this stub; Android applies the style's
        /// text size, color and typeface.
        /// </summary>
        public virtual void SetTextAppearance(int resId) { }
        public virtual void SetTextAppearance(Context context, int resId) { }
        public virtual void SetMaxWidth(int maxPixels) { }
        public virtual void SetShadowLayer(float radius, float dx, float dy, Color color) { }
        /// <summary>
        /// The resource-id overloads of the compound drawable setters are ignored here, so
        /// GetCompoundDrawables keeps whatever was set before; Android loads the drawables.
        /// </summary>
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) => compound = new[] { left, top, right, bottom };
        public virtual void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom) { }
        public virtual void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) => compound = new[] { start, top, end, bottom };
        public virtual void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) => compound = new[] { left, top, right, bottom };
        Drawable[] compound = new Drawable[4];
        public virtual Drawable[] GetCompoundDrawables() => compound;
        public virtual int CompoundDrawablePadding { get; set; }
        public virtual void AddTextChangedListener(Android.Text.ITextWatcher watcher) => watchers.Add(watcher);
        public virtual void RemoveTextChangedListener(Android.Text.ITextWatcher watcher) => watchers.Remove(watcher);
        IOnEditorActionListener editorListener;
        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        /// <summary>Performs an editor action (the keyboard's action key), as Android does.</summary>
        public virtual void OnEditorAction(Android.Views.InputMethods.ImeAction actionCode)
        {
            // The listener goes first, and EditorAction is raised only if it returns false. Unlike
            // Android, an unhandled action does nothing more, such as moving focus on Next.
            bool handled = editorListener?.OnEditorAction(this, actionCode, null) ?? false;
            if (!handled) EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));
        }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        public interface IOnEditorActionListener : IJavaObject { bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e); }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        /// <summary>What TextView.Paint hands back: a paint whose flags are the view's.</summary>
        public sealed class TextPaintHolder : Android.Text.TextPaint
        {
            readonly TextView owner;
            internal TextPaintHolder(TextView owner) { this.owner = owner; TextSize = owner.TextSize; Typeface = owner.Typeface; }
            public override PaintFlags Flags { get => owner.PaintFlags; set => owner.PaintFlags = value; }
        }
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual int SelectionStart { get; private set; }
        public virtual int SelectionEnd { get; private set; }
        /// <summary>
        /// Clamps an index past the end to the text length, so SetSelection(10) on "abc" gives 3,
        /// and lets a negative index through; Android throws IndexOutOfBoundsException for both.
        /// </summary>
        public virtual void SetSelection(int index) { SelectionStart = SelectionEnd = Math.Min(index, Text.Length); }
        public virtual void SetSelection(int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
        /// <summary>
        /// When the text is not already editable, each read returns a fresh builder, so edits made
        /// to it never reach the view; Android returns the view's own buffer.
        /// </summary>
        public virtual Android.Text.IEditable EditableText => TextFormatted as Android.Text.IEditable ?? new Android.Text.SpannableStringBuilder(Text);
        public override bool OnCheckIsTextEditor() => true;
    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Drawable Drawable { get; private set; }
        public virtual int ImageResource { get; private set; }
        public virtual Android.Net.Uri ImageUri { get; private set; }
        public virtual void SetScaleType(ScaleType scaleType) => this.scaleType = scaleType;
        ScaleType scaleType = ScaleType.FitCenter;
        public virtual ColorFilter ColorFilter { get; private set; }
        public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; ImageResource = 0; }
        public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm));
        public virtual void SetImageResource(int resId) { Drawable = resId == 0 ? null : Resources.GetDrawable(resId); ImageResource = resId; }
        /// <summary>
        /// Only records the URI and clears the drawable; Android decodes and shows the image, so
        /// Drawable stays null here.
        /// </summary>
        public virtual void SetImageURI(Android.Net.Uri uri) { ImageUri = uri; Drawable = null; ImageResource = 0; }
        public virtual void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);
        public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
        public virtual void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
        public virtual void ClearColorFilter() => ColorFilter = null;
        public virtual void SetMaxWidth(int maxWidth) { }

        [Register("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string name;
            ScaleType(string name) { this.name = name; }
            public static readonly ScaleType Center = new ScaleType("CENTER"), CenterCrop = new ScaleType("CENTER_CROP"), CenterInside = new ScaleType("CENTER_INSIDE"),
                FitCenter = new ScaleType("FIT_CENTER"), FitEnd = new ScaleType("FIT_END"), FitStart = new ScaleType("FIT_START"), FitXy = new ScaleType("FIT_XY"), Matrix = new ScaleType("MATRIX");
            public override string ToString() => name;
        }
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            /// <summary>
            /// Starts at zero here; Android's default is UNSPECIFIED_GRAVITY, which is -1.
            /// </summary>
            public virtual GravityFlags Gravity { get; set; }
        }
    }

    [Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual Orientation Orientation { get; set; }
        public virtual void SetGravity(GravityFlags gravity) => Gravity = gravity;
        public virtual GravityFlags Gravity { get; set; }
        public virtual ShowDividers ShowDividers { get; set; }

        [Register("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            public virtual float Weight { get; set; }
            /// <summary>
            /// Starts at zero here; Android's default is -1, meaning no gravity was given.
            /// </summary>
            public virtual GravityFlags Gravity { get; set; }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }
    [Flags] public enum ShowDividers { None = 0, Beginning = 1, Middle = 2, End = 4 }
}
