/*
 * Draws a 48 dp round check badge: a soft shadow ring, a white stroke circle and, when checked, a
 * filled disc holding either a number or a check icon. The two modes are exclusive. In countable
 * mode SetCheckedNum must be used; otherwise SetChecked must be used, and calling the wrong one
 * throws. SetCountable therefore has to be called before either setter. Only the stroke paint and
 * the icon are created up front; the shadow, background and text paints are built lazily on first
 * draw and then cached.
 */
namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    using AndroidX.Core.Content;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Runtime;
    using Android.Text;
    using Android.Util;
    using Android.Views;
    using Renlaro.Eltaria.Mobile.Droid.Extensions;
    using Color = Android.Graphics.Color;

    [Register("renlaro.eltaria.mobile.droid.androidmediapicker.internal.ui.widget.CheckView")]
    public class CheckView : View
    {
        /// <summary>
        /// Sentinel for "no number shown" in countable mode; any positive count is a valid value.
        /// </summary>
        public const int Unchecked = int.MinValue;
        /// <summary>
        /// These sizes are in dp and are multiplied by _density at draw time. All circles are
        /// centred at Size/2, so with a density of 2 the centre is at 48 px.
        /// </summary>
        private const float StrokeWidth = 3.0f;
        private const float ShadowWidth = 6.0f;
        private const int Size = 48;
        private const float StrokeRadius = 11.5f;
        private const float BgRadius = 11f;
        private const int ContentSize = 16;

        private bool _countable;
        private bool _checked;
        private int _checkedNum;
        private Paint _strokePaint;
        private Paint _backgroundPaint;
        private TextPaint _textPaint;
        private Paint _shadowPaint;
        private Drawable _checkDrawable;
        private float _density;
        private Rect _checkRect;
        private bool _enabled = true;

        public CheckView(Context context) : base(context)
        {
            Init(context);
        }

        public CheckView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        public CheckView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init(context);
        }

        /// <summary>
        /// Runs from every constructor, so _density is set before any drawing.
        /// </summary>
        private void Init(Context context)
        {
            _density = context.Resources.DisplayMetrics.Density;

            _strokePaint = new Paint { AntiAlias = true };
            _strokePaint.SetStyle(Paint.Style.Stroke);
            _strokePaint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcOver));
            // The stroke is 3 dp wide; at a density of 3 that is 9 px.
            _strokePaint.StrokeWidth = StrokeWidth * _density;
            _strokePaint.Color = new Color(ContextCompat.GetColor(context, Android.Resource.Color.White));

            _checkDrawable = ContextCompat.GetDrawable(context, Resource.Drawable.mediapicker_ic_check_white_18dp);
        }

        /// <summary>
        /// Throws in countable mode; otherwise it stores the flag and redraws.
        /// </summary>
        public void SetChecked(bool isChecked)
        {
            if (_countable)
            {
                throw new System.Exception("CheckView is countable, call setCheckedNum() instead.");
            }

            _checked = isChecked;
            Invalidate();
        }

        /// <summary>
        /// Does not invalidate; the new mode shows on the next redraw, for example the one
        /// triggered by a setter.
        /// </summary>
        public void SetCountable(bool countable)
        {
            _countable = countable;
        }

        /// <summary>
        /// Accepts Unchecked or any positive number; 0 is rejected along with negatives.
        /// </summary>
        public void SetCheckedNum(int checkedNum)
        {
            if (!_countable)
            {
                throw new System.Exception("CheckView is not countable, call setChecked() instead.");
            }

            if ((checkedNum != Unchecked) && (checkedNum <= 0))
            {
                throw new System.Exception("checked num can't be negative.");
            }

            _checkedNum = checkedNum;

            Invalidate();
        }

        /// <summary>
        /// Redraws only when the value actually changes.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            if (_enabled != enabled)
            {
                _enabled = enabled;
                Invalidate();
            }
        }

        /// <summary>
        /// Paints back to front: the shadow at 11.5 + 1.5 + 6 = 19 dp, the stroke at 11.5 dp, then
        /// the 11 dp fill with its number or icon on top, covering the inside of the stroke.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            
            InitShadowPaint();
            canvas.DrawCircle(Size * _density / 2f, Size * _density / 2f, (StrokeRadius + StrokeWidth / 2f + ShadowWidth) * _density, _shadowPaint);
            canvas.DrawCircle(Size * _density / 2f, Size * _density / 2f, StrokeRadius * _density, _strokePaint);

            if (_countable)
            {
                if (_checkedNum != Unchecked)
                {
                    InitBackgroundPaint();
                    canvas.DrawCircle(Size * _density / 2f, Size * _density / 2f, BgRadius * _density, _backgroundPaint);

                    InitTextPaint();
                    var text = _checkedNum.ToString();
                    int centerX = (int)(Size * _density / 2);
                    int centerY = (int)(Size * _density / 2);
                    var r = new Rect();
                    _textPaint.GetTextBounds(text, 0, text.Length, r);
                    // DrawText places the baseline at y, so adding half the text-bounds height
                    // puts the glyphs roughly on centre. For example, a bounds height of 17 gives
                    // h = 8, so the baseline sits 8 px below the centre.
                    int h = (int)(r.Height() / 2.0);
                    canvas.DrawText(text, centerX, centerY + h, _textPaint);
                }
            }
            else
            {
                if (_checked)
                {
                    InitBackgroundPaint();
                    canvas.DrawCircle(Size * _density / 2f, Size * _density / 2f, BgRadius * _density, _backgroundPaint);

                    _checkDrawable.SetBounds(GetCheckRect().Left, GetCheckRect().Top, GetCheckRect().Right, GetCheckRect().Bottom);
                    _checkDrawable.Draw(canvas);
                }
            }

            // A disabled view is shown at half opacity; the value is applied on every draw.
            Alpha = _enabled ? 1.0f : 0.5f;
        }

        /// <summary>
        /// The gradient stops are fractions of the outer radius. shadowRadius = 13, inner = 10,
        /// outer = 16, so p0 = 7/16 = 0.4375, p1 = 0.625, p2 = 0.8125 and p3 = 1. The gradient ends
        /// at 16 dp, but the circle is drawn to 19 dp, and Clamp extends the last stop colour to
        /// its edge.
        /// </summary>
        private void InitShadowPaint()
        {
            if (_shadowPaint == null)
            {
                _shadowPaint = new Paint
                {
                    AntiAlias = true,
                };

                float shadowRadius = StrokeRadius + StrokeWidth / 2f;
                float shadowRadiusInner = shadowRadius - ShadowWidth / 2f;
                float shadowRadiusOuter = shadowRadius + ShadowWidth / 2f;
                float p0 = (shadowRadiusInner - StrokeWidth) / shadowRadiusOuter;
                float p1 = shadowRadiusInner / shadowRadiusOuter;
                float p2 = shadowRadius / shadowRadiusOuter;
                float p3 = 1.0f;

                _shadowPaint.SetShader(new RadialGradient(Size * _density / 2f, Size * _density / 2f,
                    shadowRadiusOuter * _density,
                    new int[] {
                        Color.ParseColor("#00000000"),
                        Color.ParseColor("#0D000000"),
                        Color.ParseColor("#0D000000"),
                        Color.ParseColor("#00000000")
                    },
                    new[] { p0, p1, p2, p3 }, Shader.TileMode.Clamp));
            }
        }

        private void InitBackgroundPaint()
        {
            if (_backgroundPaint == null)
            {
                _backgroundPaint = new Paint
                {
                    AntiAlias = true
                };
                _backgroundPaint.SetStyle(Paint.Style.Fill);
                // The theme colour is read once and then cached, so theme changes after the first
                // draw are not picked up.
                _backgroundPaint.Color = global::Eltaria.Mobile.Theme.ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor();
            }
        }

        private void InitTextPaint()
        {
            if (_textPaint == null)
            {
                _textPaint = new TextPaint
                {
                    AntiAlias = true,
                    Color = Color.White,
                    TextAlign = Paint.Align.Center
                };

                _textPaint.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Bold));
                // The text size is 12 dp, scaled like the other sizes.
                _textPaint.TextSize = 12f * _density;
            }
        }

        /// <summary>
        /// Centres a 16 dp square in the 48 dp view. Padding = 24 − 8 = 16 dp, so at a density of 2
        /// the rect runs from 32 to 64 px on both axes. The result is cached after the first call.
        /// </summary>
        private Rect GetCheckRect()
        {
            if (_checkRect == null)
            {
                int rectPadding = (int)(Size * _density / 2 - ContentSize * _density / 2);
                _checkRect = new Rect(rectPadding, rectPadding, (int)(Size * _density - rectPadding), (int)(Size * _density - rectPadding));
            }

            return _checkRect;
        }
    }
}
