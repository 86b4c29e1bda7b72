/*
 * Draws a row of short lines near the bottom of a RecyclerView as a page indicator, one line per
 * adapter item, with the current page highlighted. OnDrawOver measures and centers the row and
 * draws every line in the inactive theme color. It then treats the first visible item as active
 * and, from how far that child has scrolled left, splits the highlight between its line and the
 * next one. One Paint is shared by both drawing steps, and each step sets its own color first.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views.Animations;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Java.Lang;
using Eltaria.Mobile.Core.Services.Theme;

using Math = Java.Lang.Math;
using Color = Android.Graphics.Color;


namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.carousel.LinePagerIndicatorDecoration")]
    public class LinePagerIndicatorDecoration : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// All sizes below are in dp, converted to pixels with the system density read once. With
        /// density 2, each line is 32 px long with 8 px gaps.
        /// </summary>
        private static float _dp = Android.Content.Res.Resources.System.DisplayMetrics.Density;
        private readonly bool _isWhatsUpPopup;
        private readonly int _indicatorHeight = (int)(_dp * 16);
        private readonly float _indicatorStrokeWidth = _dp * 2;
        private readonly float _indicatorItemLength = _dp * 16;
        private readonly float _indicatorItemPadding = _dp * 4;
        private readonly IInterpolator _interpolator = new AccelerateDecelerateInterpolator();
        private readonly Paint _paint = new Paint();

        public LinePagerIndicatorDecoration(bool isWhatsUpPopup = false)
        {
            _paint.StrokeCap = Paint.Cap.Round;
            _paint.StrokeWidth = _indicatorStrokeWidth;
            _paint.SetStyle(Paint.Style.Stroke);
            _paint.AntiAlias = true;
            _isWhatsUpPopup = isWhatsUpPopup;
        }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDrawOver(c, parent, state);

            int itemCount = parent.GetAdapter().ItemCount;

            // center horizontally, calculate width and substract half from center
            float totalLength = _indicatorItemLength * itemCount;
            // Gaps fall only between lines, so zero or one item gives no padding. With 3 items at
            // density 2: 96 + 16 = 112 px, and in a 400 px wide parent the row starts at (400 -
            // 112) / 2 = 144.
            float paddingBetweenItems = Math.Max(0, itemCount - 1) * _indicatorItemPadding;
            float indicatorTotalWidth = totalLength + paddingBetweenItems;
            float indicatorStartX = (parent.Width - indicatorTotalWidth) / 2f;

            // center vertically in the allotted space
            float indicatorPosY = parent.Height - _indicatorHeight / 2f;

            // The inactive lines are drawn first, so the highlight painted afterwards covers them.
            DrawInactiveIndicators(c, indicatorStartX, indicatorPosY, itemCount);

            var linearLayoutManager = (LinearLayoutManager)parent.GetLayoutManager();
            // The first visible item counts as the active page even while it is partly scrolled
            // off.
            int activePosition = linearLayoutManager.FindFirstVisibleItemPosition();

            if (activePosition == RecyclerView.NoPosition)
            {
                return;
            }

            var activeChild = linearLayoutManager.FindViewByPosition(activePosition);
            int left = activeChild.Left;
            int width = activeChild.Width;

            // This is the fraction of the active child scrolled past the left edge, eased by the
            // interpolator. Left -100 and width 400 give 0.25 before easing.
            float progress = _interpolator.GetInterpolation(left * -1 / (float)width);

            DrawHighlights(c, indicatorStartX, indicatorPosY, activePosition, progress, itemCount);

        }

        private void DrawInactiveIndicators(Canvas c, float indicatorStartX, float indicatorPosY, int itemCount)
        {
            _paint.Color = ThemeService.Instance.CarouselDefault.ToAndroidColor();

            // width of item indicator including padding
            float itemWidth = _indicatorItemLength + _indicatorItemPadding;
            float start = indicatorStartX;

            for (int i = 0; i < itemCount; i++)
            {
                c.DrawLine(start, indicatorPosY, start + _indicatorItemLength, indicatorPosY, _paint);
                // Each line starts one line length plus one gap after the previous one.
                start += itemWidth;
            }
        }

        private void DrawHighlights(Canvas c, float indicatorStartX, float indicatorPosY,
                                    int highlightPosition, float progress, int itemCount)
        {
            // The popup variant uses the primary foreground color, and other uses use the
            // carousel's current color.
            if (_isWhatsUpPopup)
                _paint.Color = ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor();
            else
                _paint.Color = ThemeService.Instance.CarouselCurrent.ToAndroidColor();

            // width of item indicator including padding
            float itemWidth = _indicatorItemLength + _indicatorItemPadding;
            // At zero progress the whole line of the active item is lit.
            if (progress == 0f)
            {
                // no swipe, draw a normal indicator
                float highlightStart = indicatorStartX + itemWidth * highlightPosition;
                c.DrawLine(highlightStart, indicatorPosY,
                        highlightStart + _indicatorItemLength, indicatorPosY, _paint);
            }
            else
            {
                float highlightStart = indicatorStartX + itemWidth * highlightPosition;
                // With progress 0.5 and a 32 px line, the active line is lit from +16 to +32 and
                // the next line from 0 to 16, so the lit length stays one full line.
                float partialLength = _indicatorItemLength * progress;

                c.DrawLine(highlightStart + partialLength, indicatorPosY,
                        highlightStart + _indicatorItemLength, indicatorPosY, _paint);

                // The last item has no next line to grow into, so only the shrinking part is
                // drawn.
                if (highlightPosition < itemCount - 1)
                {
                    highlightStart += itemWidth;
                    c.DrawLine(highlightStart, indicatorPosY,
                              highlightStart + partialLength, indicatorPosY, _paint);
                }
            }
        }
    }

}
