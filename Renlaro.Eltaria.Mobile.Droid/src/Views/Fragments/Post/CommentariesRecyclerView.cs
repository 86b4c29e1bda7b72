/*
 * A comment list that, when built from a layout, creates its own comments adapter and then sets up
 * a vertical layout manager, change animations, item decoration and a shared recycled view pool.
 * The two-argument and three-argument constructors chain down to the four-argument one, passing
 * defStyle 0 and a new adapter.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;
using MvvmCross.DroidX.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.post.CommentariesRecyclerView")]
    public class CommentariesRecyclerView : MvxRecyclerView
    {
        protected CommentariesRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public CommentariesRecyclerView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public CommentariesRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs, defStyle, new PostDetailCommentsRecyclerViewAdapter())
        {
        }

        public CommentariesRecyclerView(Context context, IAttributeSet attrs, int defStyle, PostDetailCommentsRecyclerViewAdapter adapter) : base(context, attrs, defStyle, adapter)
        {
            // Declares that the list's own size does not depend on adapter contents, so item
            // changes do not force the RecyclerView to relayout itself.
            HasFixedSize = true;

            // Only a caller passing a null adapter directly reaches this return. The list then
            // keeps the base defaults and skips all the setup below.
            if (adapter == null)
            {
                return;
            }

            var itemAnimator = new DefaultItemAnimator
            {
                SupportsChangeAnimations = true
            };
            var linearLayoutManager = new CatchExceptionLinearLayoutManager(context, LinearLayoutManager.Vertical, false)
            {
                StackFromEnd = false
            };
            this.SetLayoutManager(linearLayoutManager);
            this.SetItemAnimator(itemAnimator);
            this.AddItemDecoration(new PostDetailCommentsItemDecoration());

            var viewPool = new RecyclerView.RecycledViewPool();
            // Pool limits are keyed by view type, here the three comment layout ids. Each type
            // keeps up to 100 detached views before extra ones are dropped.
            viewPool.SetMaxRecycledViews(Resource.Layout.item_comment, 100);
            viewPool.SetMaxRecycledViews(Resource.Layout.item_comment_without_media, 100);
            viewPool.SetMaxRecycledViews(Resource.Layout.item_comment_resume, 100);
            SetRecycledViewPool(viewPool);
        }
    }
}
