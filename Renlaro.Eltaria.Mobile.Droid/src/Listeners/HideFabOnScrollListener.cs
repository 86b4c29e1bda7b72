/*
 * Hides a floating action button while a RecyclerView scrolls and shows it again once scrolling
 * stops, optionally gated by a condition supplied by the caller.
 */
using System;
using Android.Animation;
using Android.Runtime;
using AndroidX.Core.Util;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.FloatingActionButton;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    public class HideFabOnScrollListener : RecyclerView.OnScrollListener
    {
        private readonly FloatingActionButton _fab;
        /// <summary>
        /// Optional gate checked when scrolling settles; null means the button is always shown
        /// again.
        /// </summary>
        private readonly Func<bool> _condition;

        public HideFabOnScrollListener(FloatingActionButton fab, Func<bool> condition = null)
        {
            _fab = fab;
            _condition = condition;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // && binds tighter than ||, so any downward move (dy > 0) hides the button, an upward
            // move hides it only if it is shown, and a dy of 0 does nothing.
            if (dy > 0 || dy < 0 && _fab.IsShown)
            {
                _fab.Hide();
            }
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            // Only the idle state restores the button; dragging and settling leave it hidden.
            if (newState == RecyclerView.ScrollStateIdle)
            {
                if (_condition != null)
                {
                    if (_condition())
                    {
                        _fab.Show();
                    }
                }
                else
                {
                    _fab.Show();
                }
            }

            base.OnScrollStateChanged(recyclerView, newState);
        }
    }
}
