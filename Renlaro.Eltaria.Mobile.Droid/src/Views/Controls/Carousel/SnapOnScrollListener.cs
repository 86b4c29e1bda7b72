/*
 * Turns RecyclerView scroll callbacks into snap position changes. Depending on the chosen
 * behavior, it reacts on every scroll step or only when scrolling becomes idle. Each time, it asks
 * the SnapHelper for the snapped position and calls the listener only when that position differs
 * from the last one reported.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


using AndroidX.RecyclerView.Widget;

using Renlaro.Eltaria.Mobile.Droid.Extensions;


namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    /**
     * Controls the behaviour when the user stops the scrolling of a RecyclerView.
     */
    [Register("renlaro.eltaria.mobile.droid.views.controls.carousel.SnapOnScrollListener")]
    public class SnapOnScrollListener : RecyclerView.OnScrollListener
    {
        private ISnapPositionChangeListener _listener;
        private NotificationBehaviour _notificationBehaviour;
        private SnapHelper _snapHelper;
        /// <summary>
        /// -1 means nothing has been reported yet, so the first position found is always passed on,
        /// unless it is also -1.
        /// </summary>
        private int _snapPosition = -1;

        public SnapOnScrollListener(SnapHelper snapHelper,
                                    NotificationBehaviour behaviour,
                                    ISnapPositionChangeListener listener)
        {
            _snapHelper = snapHelper;
            _notificationBehaviour = behaviour;
            _listener = listener;
        }

        /// <summary>
        /// NotifyOnScroll notifies while scrolling; NotifyOnScrollStateIdle notifies once the
        /// scrolling has stopped.
        /// </summary>
        public enum NotificationBehaviour {
            NotifyOnScroll,
            NotifyOnScrollStateIdle
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            if(_notificationBehaviour == NotificationBehaviour.NotifyOnScroll)
            {
                NotifySnapPositionChange(recyclerView);
            }
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            // In idle mode the listener is told once, after a fling has settled, instead of during
            // the movement.
            if(_notificationBehaviour == NotificationBehaviour.NotifyOnScrollStateIdle
               && newState == RecyclerView.ScrollStateIdle)
            {
                NotifySnapPositionChange(recyclerView);
            }
        }

        void NotifySnapPositionChange(RecyclerView recyclerView)
        {
            int position = _snapHelper.GetSnapPosition(recyclerView);
            // OnScrolled fires many times during one scroll, so repeated positions are filtered
            // out. For the sequence 2, 2, 3, 3 the listener hears 2 once and then 3 once.
            bool snapPositionChanged = _snapPosition != position;

            if(snapPositionChanged)
            {
                this._listener.OnSnapPositionChange(position);
                _snapPosition = position;
            }
        }
    }
}
