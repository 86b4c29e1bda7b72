/*
 * Adapters built on MvvmCross's MvxRecyclerAdapter. They attach a fixed set of per-view-type setup
 * steps to each item view once, when its holder is created. GetItemViewType returns the item's
 * layout id, so the StaticBindingSet dictionary passed in must be keyed by layout id.
 * OnCreateViewHolder looks up the set for that key, and the holder constructor applies it to the
 * inflated view. Attach and detach events are forwarded to the holders, which subscribe to click
 * and long-click only while attached. The newsfeed subclass chooses a special holder for one
 * layout and colours poll, idea and newsletter cells on every bind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingDescriptions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.NewsfeedAdapter;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Logging;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.WeakSubscription;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;
using Color = Android.Graphics.Color;
using ListExtensions = Eltaria.Mobile.Common.Extensions.ListExtensions;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter
{
    /// <summary>
    /// Newsfeed adapter: same view-type and static-binding scheme as the base, plus per-post
    /// styling.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.helpers.adapters.staticbindableadapter.NewsfeedBindableRecyclerAdapter")]
    public class NewsfeedBindableRecyclerAdapter : StaticBindableRecyclerAdapter
    {
        public NewsfeedBindableRecyclerAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null)
            : base(bindingContext, staticBindingSet)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context, which shares the adapter's layout inflater
            // holder.
            var newBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            // A view type with no registered set gets an empty one, so ApplyStaticBindings does
            // nothing for it.
            if (!StaticBindingSet.TryGetValue(viewType, out var staticBindingSet))
            {
                staticBindingSet = new StaticBindingSet();
            }
            var itemLayout = ItemTemplateSelector.GetItemLayoutId(viewType);
            // Newsletter posts with an image are cast to NewsfeedUcsViewHolder in
            // OnBindViewHolder, so those items must map to this layout.
            if (itemLayout == Resource.Layout.fragment_newsfeed_ucs_item)
            {
                return new NewsfeedUcsViewHolder(InflateViewForHolder(parent, viewType, newBindingContext),
                    newBindingContext, staticBindingSet
                );
            }

            return new StaticBindableRecyclerViewHolder(InflateViewForHolder(parent, viewType, newBindingContext),
                    newBindingContext, staticBindingSet)
            {
                Id = itemLayout
            };
        }

        /// <summary>
        /// Repeats the base binding steps instead of calling base, then adds per-post styling.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);

            var viewHolder = (IMvxRecyclerViewHolder)holder;
            // DataContext is set first because NewsfeedUcsViewHolder.Bind reads it.
            viewHolder.DataContext = item;

            // Removing the handlers before adding them means a recycled holder never ends up with
            // the same handler twice. Removing a handler that was never added has no effect.
            viewHolder.Click -= OnItemViewClick;
            viewHolder.LongClick -= OnItemViewLongClick;

            viewHolder.Click += OnItemViewClick;
            viewHolder.LongClick += OnItemViewLongClick;

            if (item is NewsFeedPostItemViewModel)
            {
                var feedPost = item as NewsFeedPostItemViewModel ;
                if (feedPost != null)
                {
                    if (feedPost.PostType == PostSocTypeSdo.poll)
                    {
                        // Each colour is applied only when present. A null colour leaves whatever
                        // colour the view already had, possibly from the item bound before.
                        if (feedPost.PollColor != null)
                        {
                            holder.ItemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.post_poll_cell).SetCardBackgroundColor(feedPost.PollColor.ToAndroidColor());
                        }

                        if (feedPost.PollTextColor != null)
                        {
                            holder.ItemView.FindViewById<TextView>(Resource.Id.post_poll_cell_text).SetTextColor(feedPost.PollTextColor.ToAndroidColor());
                            holder.ItemView.FindViewById<TextView>(Resource.Id.post_poll_cell_count).SetTextColor(feedPost.PollTextColor.ToAndroidColor());
                            // SrcIn tints the count icon with the text colour while keeping the
                            // icon's shape.
                            holder.ItemView.FindViewById<ImageView>(Resource.Id.post_poll_cell_count_image).SetColorFilter(feedPost.PollTextColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
                        }

                        var voteButton = holder.ItemView.FindViewById<TextView>(Resource.Id.post_poll_cell_vote_btn);
                        // The button is styled only when both poll colours exist, but its text is
                        // always set.
                        if (feedPost.PollColor != null && feedPost.PollTextColor != null)
                        {
                            ThemeHelper.FormatTextViewAsButton(voteButton, feedPost.PollTextColor.ToAndroidColor(),feedPost.PollColor.ToAndroidColor());
                        }
                        voteButton.Text = feedPost.PollButtonText;
                    }
                    else if (feedPost.PostType == PostSocTypeSdo.idea)
                    {
                        // Idea posts use theme-wide colours, not colours from the post.
                        holder.ItemView.FindViewById<ImageView>(Resource.Id.post_idea_cell_image).SetColorFilter(
                            ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(), 
                            Android.Graphics.PorterDuff.Mode.SrcIn);

                        var voteButton = holder.ItemView.FindViewById<TextView>(Resource.Id.post_idea_cell_btn);
                        ThemeHelper.FormatTextViewAsButton(voteButton, 
                            ThemeService.Instance.ButtonsColor.ToAndroidColor(), 
                            ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
                        voteButton.Text = NewsFeed.TxtNewsfeedIdeaBtn;
                    }
                    else if (feedPost.PostType == PostSocTypeSdo.Newsletter)
                    {
                        // Glide is started only for a non-empty image URL, and the holder is cast
                        // to the UCS type here.
                        if (!string.IsNullOrEmpty(feedPost.ContentImageUrl))
                            ((NewsfeedUcsViewHolder)viewHolder).Bind();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holder that applies static bindings when built and wires item clicks only while attached to
    /// the window.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.helpers.adapters.staticbindableadapter.StaticBindableRecyclerViewHolder")]
    public class StaticBindableRecyclerViewHolder : MvxRecyclerViewHolder
    {
        /// <summary>
        /// Subscriptions are created on attach and disposed on detach. A null value means not
        /// currently subscribed.
        /// </summary>
        private IDisposable _itemViewClickSubscription;
        private IDisposable _itemViewLongClickSubscription;

        public StaticBindableRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet)
            : base(itemView, context)
        {
            // Static bindings run once per inflated view, not on every rebind.
            staticBindingSet.ApplyStaticBindings(itemView);
        }

        /// <summary>
        /// Constructor used when Xamarin wraps an existing Java object. No static bindings are
        /// applied.
        /// </summary>
        public StaticBindableRecyclerViewHolder(nint handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        /// <summary>
        /// Clears both fields after disposing, so the next attach subscribes again.
        /// </summary>
        public override void OnDetachedFromWindow()
        {
            if (_itemViewClickSubscription != null)
            {
                _itemViewClickSubscription.Dispose();
                _itemViewClickSubscription = null;
            }

            if (_itemViewLongClickSubscription != null)
            {
                _itemViewLongClickSubscription.Dispose();
                _itemViewLongClickSubscription = null;
            }
        }

        public override void OnAttachedToWindow()
        {
            // The null checks stop a second attach without a detach between them from subscribing
            // twice. Subscriptions go through MvvmCross's weak subscription helper.
            if (_itemViewClickSubscription == null)
                _itemViewClickSubscription = ItemView.WeakSubscribe(nameof(ItemView.Click),
                    OnItemViewClick);

            if (_itemViewLongClickSubscription == null)
                _itemViewLongClickSubscription = ItemView.WeakSubscribe<View, View.LongClickEventArgs>(nameof(ItemView.LongClick),
                    OnItemViewLongClick);

            // Scheduled share previews get a 3-pixel stroke in the shared-action colour over the
            // wall background colour. It replaces the card's background each time the view
            // attaches.
            if (DataContext is PostSharePreviewViewModel
                && ((PostSharePreviewViewModel)DataContext).IsScheduled)
            {
                var borderDrawable = new GradientDrawable();
                borderDrawable.SetShape(ShapeType.Rectangle);
                borderDrawable.SetColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
                borderDrawable.SetStroke(3, ThemeService.Instance.ActionShareSharedColor.ToAndroidColor());

                ItemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.share_preview_post_cell).Background = borderDrawable;
            }
        }
    }

    /// <summary>
    /// Base adapter: maps each item to a layout id and applies the StaticBindingSet registered for
    /// that id to new holders.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.helpers.adapters.staticbindableadapter.StaticBindableRecyclerAdapter")]
    public class StaticBindableRecyclerAdapter: MvxRecyclerAdapter
    {
        /// <summary>
        /// Keyed by view type, which GetItemViewType makes equal to the layout id.
        /// </summary>
        protected readonly IDictionary<int, StaticBindingSet> StaticBindingSet;

        public StaticBindableRecyclerAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null)
            : base(bindingContext)
        {
            // A null argument becomes an empty dictionary, so the lookups never hit null.
            StaticBindingSet = staticBindingSet ?? new Dictionary<int, StaticBindingSet>();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var newBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            if (!StaticBindingSet.TryGetValue(viewType, out var staticBindingSet))
            {
                staticBindingSet = new StaticBindingSet();
            }

            return new StaticBindableRecyclerViewHolder(InflateViewForHolder(parent, viewType, newBindingContext),
                    newBindingContext, staticBindingSet)
            {
                Id = ItemTemplateSelector.GetItemLayoutId(viewType)
            };
        }

        /// <summary>
        /// Does not call base. It sets the item as DataContext and rewires click handlers without
        /// duplicating them.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);

            var viewHolder = (IMvxRecyclerViewHolder)holder;
            viewHolder.DataContext = item;

            viewHolder.Click -= OnItemViewClick;
            viewHolder.LongClick -= OnItemViewLongClick;

            viewHolder.Click += OnItemViewClick;
            viewHolder.LongClick += OnItemViewLongClick;
        }

        /// <summary>
        /// The returned layout id becomes the viewType given to OnCreateViewHolder and the key used
        /// for StaticBindingSet lookups.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = GetItem(position);
            var viewType = ItemTemplateSelector.GetItemViewType(item);
            var layoutId = ItemTemplateSelector.GetItemLayoutId(viewType);
            return layoutId;
        }

        /// <summary>
        /// Forwards to the holder so it can start its click subscriptions and apply any attach-time
        /// styling.
        /// </summary>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            var viewHolder = (IMvxRecyclerViewHolder)holder;
            viewHolder.OnAttachedToWindow();
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            var viewHolder = (IMvxRecyclerViewHolder)holder;
            viewHolder.OnDetachedFromWindow();
        }

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
        }
    }

    /// <summary>
    /// Ordered list of setup steps for one view type. They are applied in the order they were
    /// registered.
    /// </summary>
    public class StaticBindingSet
    {
        private readonly List<StaticBindingDescription> _bindingDescriptions = new List<StaticBindingDescription>();

        /// <summary>
        /// The description is added to the list before it is returned. Settings the caller puts on
        /// it afterwards still take effect when the bindings are applied.
        /// </summary>
        public StaticBindingDescription<TView> Bind<TView>(int viewId) where TView : View
        {
            var bindingDescription = new StaticBindingDescription<TView>(viewId);
            _bindingDescriptions.Add(bindingDescription);
            return bindingDescription;
        }

        public StaticImageViewBindingDescription BindImageView(int viewId)
        {
            var bindingDescription = new StaticImageViewBindingDescription(viewId);
            _bindingDescriptions.Add(bindingDescription);
            return bindingDescription;
        }

        public StaticTextViewBindingDescription BindTextView(int viewId)
        {
            var bindingDescription = new StaticTextViewBindingDescription(viewId);
            _bindingDescriptions.Add(bindingDescription);
            return bindingDescription;
        }

        /// <summary>
        /// Applies every registered description to the given item view. Holders call this from
        /// their constructor.
        /// </summary>
        public void ApplyStaticBindings(View itemView)
        {
            foreach (var description in _bindingDescriptions.Safe())
            {
                description.Apply(itemView);
            }
        }
    }
}
