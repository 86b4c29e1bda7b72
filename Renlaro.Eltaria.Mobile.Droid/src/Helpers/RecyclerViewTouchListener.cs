/*
 * Turns touches on a RecyclerView into item click and long-click callbacks. Each intercepted touch
 * is fed to a GestureDetector that uses this object as its gesture listener; when the detector
 * reports a tap, the child under the touch and its adapter position go to IClickListener.OnClick,
 * and a long press does the same through OnLongClick.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class RecyclerViewTouchListener : Java.Lang.Object, RecyclerView.IOnItemTouchListener, GestureDetector.IOnGestureListener
    {
        readonly IClickListener _clickListener;
        private readonly GestureDetector _gestureDetector;
        readonly RecyclerView _recyclerView;

        public RecyclerViewTouchListener(Android.Content.Context context, RecyclerView recyclerView, IClickListener clickListener)
        {
            _clickListener = clickListener;
            _gestureDetector = new GestureDetector(context, this);
            _recyclerView = recyclerView;
        }

        /// <summary>
        /// These return values decide when OnClick fires. The detector reports down, scroll and
        /// fling as false and tap-up as true, and each true triggers OnClick.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return false;
        }

        public void OnLongPress(MotionEvent e)
        {
            // Touches over empty space find no child and give no callback.
            var view = _recyclerView.FindChildViewUnder(e.GetX(), e.GetY());


            if (view != null)
            {
                // The adapter position can be RecyclerView.NoPosition (-1) when the view is not
                // bound to a current adapter item.
                _clickListener?.OnLongClick(view, _recyclerView.GetChildAdapterPosition(view));
            }
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return false;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return true;
        }

        #region RecyclerView.IOnItemTouchListener

        public bool OnInterceptTouchEvent(RecyclerView recyclerView, MotionEvent @event)
        {
            var view = recyclerView.FindChildViewUnder(@event.GetX(), @event.GetY());

            // The && means the detector only sees events that land on a child; touches over empty
            // space never reach it.
            if (view != null && _gestureDetector.OnTouchEvent(@event))
            {
                _clickListener?.OnClick(view, recyclerView.GetChildAdapterPosition(view));
            }

            // Returning false keeps scrolling and child touch handling with the RecyclerView, so
            // OnTouchEvent below is never called for these events.
            return false;
        }

        public void OnRequestDisallowInterceptTouchEvent(bool disallow)
        {
        }

        public void OnTouchEvent(RecyclerView recyclerView, MotionEvent @event)
        {
        }

        #endregion
    }
}
