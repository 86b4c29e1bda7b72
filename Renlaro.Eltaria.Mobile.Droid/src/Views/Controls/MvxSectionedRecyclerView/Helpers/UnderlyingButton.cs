/*
 * Describes one action button revealed under a swiped row. OnDraw paints its coloured rectangle
 * and centred white label into the given area and remembers that area and the row's adapter
 * position. OnClick later hit-tests a touch against the remembered area and invokes the action
 * with that position. An optional condition on the row's data decides whether the button applies,
 * which UnderlyingButtonsExtensions uses to enable swipe directions.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Extensions;
using MvvmCross.DroidX.RecyclerView;
using System;
using Xamarin.Essentials;
using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Helpers
{
    public class UnderlyingButton<T>
    {
        private readonly string _text;
        
        /// <summary>
        /// This is a colour resource id, not a colour value; OnDraw resolves it through
        /// ContextCompat.GetColor.
        /// </summary>
        private readonly int _color;
        
        /// <summary>
        /// Receives the adapter position recorded by the last OnDraw.
        /// </summary>
        private readonly Action<int> _clickAction;
        
        //The part off the screen that was clicked on.
        private RectF _clickRegion;

        //The position in adapter.
        private int _position;

        public UnderlyingButton(string text, int color, Action<int> clickAction)
        {
            _text = text;
            _color = color;
            _clickAction = clickAction;
        }
        
        /// <summary>
        /// Returns false until the button has been drawn once, since only OnDraw sets the click
        /// region. Coordinates must be in the same space as the rect passed to OnDraw.
        /// </summary>
        public bool OnClick(float x, float y)
        {
            if (_clickRegion != null && _clickRegion.Contains(x, y))
            {
                _clickAction.Invoke(_position);
                return true;
            }

            return false;
        }
        
        public void OnDraw(Canvas canvas, RectF rect, int position)
        {
            // A new Paint is made per draw, and the rectangle is filled with the resolved colour
            // before the label goes on top.
            Paint paint = new Paint();
            paint.Color = new Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, _color));
            canvas.DrawRect(rect, paint);

            paint.Color = Color.White;
            // 12 scaled by density gives 12dp, for example 36 pixels at density 3.
            paint.TextSize = AndroidService.Instance.Context.Resources.DisplayMetrics.Density * 12;
            Rect r = new Rect();
            float cHeight = rect.Height();
            float cWidth = rect.Width();
            paint.TextAlign = Paint.Align.Left;
            paint.GetTextBounds(_text, 0, _text.Length, r);
            // Centres the text bounds in the rect. Example: rect 200 by 100 and bounds of width
            // 60, left 2, height 25, bottom 5 give x = 100 - 30 - 2 = 68 and baseline y = 50 +
            // 12.5 - 5 = 57.5. The glyphs then span 37.5 to 62.5, centred on 50.
            float x = cWidth / 2f - r.Width() / 2f - r.Left;
            float y = cHeight / 2f + r.Height() / 2f - r.Bottom;
            canvas.DrawText(_text, rect.Left + x, rect.Top + y, paint);

            // Saved after drawing, so OnClick tests the latest area and reports the row the button
            // was last drawn for.
            _clickRegion = rect;
            _position = position;
        }
        
        /// <summary>
        /// Decides per row whether this button applies; when left null, the button applies to every
        /// row.
        /// </summary>
        public Func<T, bool> SwipeableCondition { get; set; }
        /// <summary>
        /// Returns this so the condition can be chained onto the constructor call.
        /// </summary>
        public UnderlyingButton<T> SetSwipeableCondition(Func<T, bool> swipeableCondition)
        {
            SwipeableCondition = swipeableCondition;
            return this;
        }
        public bool SatisfiesCondition(T viewModel)
        {
            if (SwipeableCondition == null)
            {
                return true;
            }

            return SwipeableCondition(viewModel);
        }
    }
}
