/*
 * Scroll listener that asks for more items as the user nears the end of a LinearLayoutManager
 * list. It also shows or hides an optional back-to-top button based on how far down the list is.
 * OnScrollStateChanged records the current scroll state, and OnScrolled does nothing while that
 * state is idle. Other layout managers are ignored.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Helpers
{
    public class ChatShareLinkLoadMoreListener : RecyclerView.OnScrollListener
    {
        private readonly View _backToTopButton;
        private readonly Action _loadMoreAction;
        private ScrollState _state;

        public ChatShareLinkLoadMoreListener(Action loadMoreAction, View backToTopButton = null)
        {
            _loadMoreAction = loadMoreAction;
            _backToTopButton = backToTopButton;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            // The raw int from RecyclerView is stored as ScrollState, so OnScrolled can check it.
            _state = (ScrollState)newState;
            base.OnScrollStateChanged(recyclerView, newState);
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // Skipping idle state means OnScrolled calls that come without a drag or fling in
            // progress, such as those after a layout pass, neither toggle the button nor request
            // more items.
            if (_state == ScrollState.Idle)
            {
                return;
            }

            if (recyclerView.GetLayoutManager() is LinearLayoutManager layoutManager)
            {
                var lastVisibleItem = layoutManager.FindLastVisibleItemPosition();

                if (_backToTopButton != null)
                {
                    switch (_backToTopButton.Visibility)
                    {
                        case ViewStates.Visible:
                            {
                                // Positions 0 to 6 count as near the top. Crossing 6 in either
                                // direction flips the button, each time with its own animation.
                                if (lastVisibleItem <= 6)
                                {
                                    var animation = AnimationUtils.LoadAnimation(AndroidService.Instance.Context, Resource.Animation.HideBackToTop);
                                    _backToTopButton.Animation = animation;
                                    _backToTopButton.Animation.Start();
                                    _backToTopButton.Visibility = ViewStates.Gone;
                                }
                                break;
                            }
                        case ViewStates.Gone:
                            {
                                if (lastVisibleItem > 6)
                                {
                                    var animation = AnimationUtils.LoadAnimation(AndroidService.Instance.Context, Resource.Animation.ShowBackToTop);
                                    // On show, the view is made visible before its animation
                                    // starts, so the animation is visible from its first frame.
                                    _backToTopButton.Visibility = ViewStates.Visible;
                                    _backToTopButton.Animation = animation;
                                    _backToTopButton.Animation.Start();
                                }
                                break;
                            }
                    }
                }

                // Example: with 40 items the action runs once the last visible position reaches 25
                // while scrolling down. It runs on every OnScrolled call in that zone, so
                // loadMoreAction must tolerate repeated calls.
                if (lastVisibleItem >= layoutManager.ItemCount - 15 && dy > 0 && _loadMoreAction != null)
                {
                    _loadMoreAction();
                }
            }
        }

        /// <summary>
        /// Hides the button at once with no animation, and does nothing when no button was given.
        /// </summary>
        public void HideBackToTopButton()
        {
            if (_backToTopButton == null)
            {
                return;
            }

            _backToTopButton.Visibility = ViewStates.Gone;
        }
    }
}
