/*
 * A RecyclerView scroll listener that fades an optional back-to-top view out when scrolling starts
 * and back in when scrolling stops far enough down. It also calls a load-more delegate as the user
 * scrolls down near the end of the list. OnScrollStateChanged stores the scroll state in _state,
 * and OnScrolled ignores calls made while that state is idle. Both parts act only with a
 * LinearLayoutManager; with any other layout manager they do nothing.
 */
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.Extensions;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Messages;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Interfaces;
using Eltaria.Mobile.Core.ViewModels;
using ScrollView = Android.Widget.ScrollView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Helpers
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.mvxsectionedrecyclerview.helpers.MvxSectionedRecyclerViewLoadMoreOnScrollListener")]
    public class MvxSectionedRecyclerViewLoadMoreOnScrollListener : RecyclerView.OnScrollListener
    {
        /// <summary>
        /// Optional; when it is null, the fade logic is skipped.
        /// </summary>
        private readonly View _backToTopButton;
        private readonly Func<Task> _loadMoreAction;
        private ScrollState _state;

        public MvxSectionedRecyclerViewLoadMoreOnScrollListener(Func<Task> loadMoreAction, View backToTopButton = null)
        {
            _loadMoreAction = loadMoreAction;
            _backToTopButton = backToTopButton;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            var fadeOutAnimation =
                Android.Views.Animations.AnimationUtils.LoadAnimation(AndroidService.Instance.Context,
                    Resource.Animation.fadeout);
            var fadeInAnimation =
                Android.Views.Animations.AnimationUtils.LoadAnimation(AndroidService.Instance.Context,
                    Resource.Animation.fadein);
            // Stored for OnScrolled, which checks it on every scroll callback.
            _state = (ScrollState)newState;

            var layoutManager = recyclerView.GetLayoutManager() as LinearLayoutManager;

            if (layoutManager != null)
            {
                var lastCompleteItemPosition = layoutManager.FindLastCompletelyVisibleItemPosition();
                // Back to top button when scrolling
                if (_state != ScrollState.Idle)
                {
                    // The view is hidden only if it is not already gone, so repeated non-idle
                    // states don't restart the fade. The return also skips the base call.
                    if (_backToTopButton != null && _backToTopButton.Visibility != ViewStates.Gone)
                    {
                        _backToTopButton.Animation = fadeOutAnimation;
                        _backToTopButton.Animation.Start();
                        _backToTopButton.Visibility = ViewStates.Gone;
                    }

                    return;
                }
                else
                {
                    // Shown once the last fully visible row is at index 7 or later; it is faded in
                    // on each idle state meeting this, even when already visible.
                    if (_backToTopButton != null && lastCompleteItemPosition > 6 && _state == ScrollState.Idle)
                    {
                        _backToTopButton.Visibility = ViewStates.Visible;
                        _backToTopButton.Animation = fadeInAnimation;
                        _backToTopButton.Animation.Start();
                    }
                }
            }

            base.OnScrollStateChanged(recyclerView, newState);
        }

        public override async void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // Skips callbacks that arrive while idle, such as those RecyclerView sends after a
            // layout pass.
            if (_state == ScrollState.Idle)
                return;

            var layoutManager = recyclerView.GetLayoutManager() as LinearLayoutManager;
            if (layoutManager != null)
            {
                var lastCompleteItemPosition = layoutManager.FindLastCompletelyVisibleItemPosition();
                // These are exact matches, not ranges. With 50 rows, the load fires when row 35 or
                // row 49 is the last fully visible one while moving down, and a fast scroll that
                // jumps past 35 fires only at 49. Every OnScrolled call with dy > 0 while a match
                // holds calls the delegate.
                if (lastCompleteItemPosition == (layoutManager.ItemCount - 15) && dy > 0 ||
                    lastCompleteItemPosition == (layoutManager.ItemCount - 1) && dy > 0)
                {
                    if (_loadMoreAction != null)
                    {
                        // Because OnScrolled is async void, control returns to RecyclerView at
                        // this await, and later scroll events are handled while the load runs.
                        await _loadMoreAction();
                    }
                }
            }
        }
    }
}
