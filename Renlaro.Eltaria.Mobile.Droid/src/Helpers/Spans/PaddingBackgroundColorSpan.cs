/*
 * Draws a solid rectangle behind each line the span covers, padded around the measured width of
 * that line's text rather than spanning the full line.
 */
using Android.Graphics;
using Android.Text.Style;
using Java.Lang;
using Math = Java.Lang.Math;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Spans
{
    public class PaddingBackgroundColorSpan : Object, ILineBackgroundSpan
    {
        private Android.Graphics.Color _backgroundColor;
        private int _padding;
        private Rect _rect;

        public PaddingBackgroundColorSpan(Android.Graphics.Color backgroundColor, int padding)
        {
            _backgroundColor = backgroundColor;
            _padding = padding;
            _rect = new Rect();
        }

        public void DrawBackground(Canvas c, Paint p, int left, int right, int top, int baseline, int bottom, ICharSequence text, int start, int end, int lnum)
        {
            var width = Math.Round(p.MeasureText(text, start, end));
            var paintColor = p.Color;
            _rect.Set(left - _padding,
                        top - ((lnum == 0) ? (_padding / 2) : -(_padding / 2)),
                        (int) (left + width + _padding), bottom + (_padding / 2));
            // The color is swapped in and then restored, so the caller's Paint leaves with its
            // original color.
            p.Color = _backgroundColor;
            c.DrawRect(_rect, p);
            p.Color = paintColor;
        }
    }
}
