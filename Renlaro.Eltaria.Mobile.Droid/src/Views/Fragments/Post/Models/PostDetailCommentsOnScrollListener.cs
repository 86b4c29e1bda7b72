using Android.Util;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.post.ChatMessagesOnScrollListener")]
    public class PostDetailCommentsOnScrollListener : RecyclerView.OnScrollListener
    {
        private readonly Action _loadMoreAction;
        
        /// <summary>
        /// The last scroll state is kept so that layout passes, which call OnScrolled while idle,
        /// do not trigger loading.
        /// </summary>
        private ScrollState _state;

        public PostDetailCommentsOnScrollListener(Action loadMoreAction)
        {
            _loadMoreAction = loadMoreAction;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            _state = (ScrollState)newState;
            base.OnScrollStateChanged(recyclerView, newState);
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            if (_state == ScrollState.Idle)
                return;

            if (recyclerView.GetLayoutManager() is LinearLayoutManager layoutManager)
            {
                // Loading is requested when within 15 items of the end and scrolling toward it:
                // dy is negative on a reversed list (scrolling up), positive on a list laid out
                // from the top. For example, with 40 items this fires once the last visible
                // position is 25 or higher. It can fire on every scroll event, so the action must
                // tolerate repeated calls.
                if (layoutManager.FindLastVisibleItemPosition() >= layoutManager.ItemCount - 15 && (layoutManager.ReverseLayout ? dy < 0 : dy > 0))
                {
                    _loadMoreAction?.Invoke();
                }
            }
        }
    }
}
