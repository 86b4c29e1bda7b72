/*
 * A RecyclerView adapter that works in one of two modes, chosen by the constructor. The
 * one-argument constructor stores an observable list in _comments. That list then supplies the
 * count, the binding and a single row layout, and the rows report clicks to a listener interface.
 * Every other constructor leaves _comments null: rows come from ItemsSource through the template
 * selector, and their clicks are raised as this adapter's events. In the list mode,
 * CollectionChanged turns each list change into a RecyclerView notification until OnDestroyView
 * detaches it.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters
{
    /// <summary>
    /// The adapter mirrors an observable comment list by forwarding each collection change as the
    /// matching RecyclerView notification.
    /// Made without that list (the comments screen's list), it shows its ItemsSource instead, each
    /// comment in the layout of its kind (text, images, file), and raises the rows' clicks as its
    /// own events.
    /// </summary>
    public class PostDetailCommentsRecyclerViewAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// Non-null only when the one-argument constructor was used; each override checks it to
        /// pick its mode.
        /// </summary>
        ObservableCollection<CommentViewModel> _comments = null;
        /// <summary>
        /// Handed to each holder as it is created, so holders keep the listener that was set at
        /// that moment.
        /// </summary>
        IPostDetailCommentsClickListener _clickListener = null;

        /// <summary>
        /// These events are wired only to holders that CreateCommentViewHolder builds, that is,
        /// when _comments is null.
        /// </summary>
        public event EventHandler<CommentViewModel> LongClickEvent;
        public event EventHandler<Guid> UserImageClickEvent;
        public event EventHandler<CommentViewModel> DocClickEvent;
        public event EventHandler<CommentViewModel> ImageClickEvent;

        /// <summary>
        /// Chains with no binding context and no list, leaving the adapter in ItemsSource mode with
        /// nothing to show.
        /// </summary>
        public PostDetailCommentsRecyclerViewAdapter() : this(null, null)
        {
        }

        /// <summary>
        /// Even when a list is given, it goes into ItemsSource rather than _comments, so it is
        /// shown through MvvmCross binding and not mirrored by CollectionChanged.
        /// </summary>
        public PostDetailCommentsRecyclerViewAdapter(IMvxAndroidBindingContext bindingContext, ObservableCollection<CommentViewModel> comments)
            : base(bindingContext)
        {
            // The selector supplies a layout resource id for each item; that id is the view type
            // that CreateCommentViewHolder inflates.
            ItemTemplateSelector = new PostDetailCommentTemplateSelector();
            if (comments != null)
            {
                ItemsSource = comments;
            }
        }

        /// <summary>
        /// The list must not be null, because the handler is attached at once. No template selector
        /// is set, since GetItemViewType returns a fixed layout in this mode.
        /// </summary>
        public PostDetailCommentsRecyclerViewAdapter(ObservableCollection<CommentViewModel> comments)
        {
            _comments = comments;
            _comments.CollectionChanged += CollectionChanged;
        }

        /// <summary>
        /// The mirrored list is counted in its mode; otherwise the base adapter counts ItemsSource.
        /// </summary>
        public override int ItemCount => _comments != null ? _comments.Safe().Count : base.ItemCount;

        /// <summary>
        /// Must be called before rows are created, since holders receive the listener only in their
        /// constructor.
        /// </summary>
        public void SetCommentClickListener(IPostDetailCommentsClickListener clickListener)
        {
            _clickListener = clickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {   
            if (_comments == null)
            {
                return CreateCommentViewHolder(parent, viewType);
            }

            // viewType is the layout resource id returned by GetItemViewType, so it can be
            // inflated directly.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var viewHolder = new PostDetailCommentsCommentViewHolder(itemView, _clickListener);
            // Styling runs once per holder when it is created, not on every bind.
            ApplyStyle(viewHolder);
            return viewHolder;
        }

        /// <summary>
        /// Applies theme colours and text formats to a row. Username and time are expected in the
        /// layout; bubble and text are optional and skipped when absent.
        /// </summary>
        private void ApplyStyle(PostDetailCommentsCommentViewHolder viewHolder)
        {   
            var userName = viewHolder.ItemView.FindViewById<TextView>(Resource.Id.username);
            userName.FormatViewText(TypefaceStyle.Normal, 14f);
            userName.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

            var time = viewHolder.ItemView.FindViewById<TextView>(Resource.Id.time);
            time.FormatViewTextDateTime();
            // The top padding is given in raw pixels, not density-independent units.
            time.SetPadding(0, 30, 0, 0);

            var layout = viewHolder.ItemView.FindViewById<View>(Resource.Id.bubble_layout);
            if (layout != null)
            {
                layout.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
            }

            var text = viewHolder.ItemView.FindViewById<TextView>(Resource.Id.text);
            if (text != null)
            {
                text.FormatViewText(TypefaceStyle.Normal, 15f);
                text.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (_comments == null)
            {
                ((BasePostDetailCommentViewHolder)holder).Bind((CommentViewModel)GetItem(position));
                return;
            }

            // The position indexes the mirrored list directly, in the order the list holds its
            // items.
            var item = _comments.ElementAt(position);
            ((PostDetailCommentsCommentViewHolder)holder).Bind(item);
        }

        public override int GetItemViewType(int position)
        {
            if (_comments == null)
            {
                return base.GetItemViewType(position);
            }

            // Every row in this mode uses the same layout, and the id doubles as the view type.
            return Resource.Layout.item_postdetail_comment;
        }

        // Events
        public void ClearEvents()
        {
            // Clears only the listener passed to holders created afterwards; the public events and
            // existing holders are untouched.
            _clickListener = null;
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);

            // Holders that implement IOnViewHolderRecycled are told they were recycled after the
            // base adapter has handled it.
            if (holder is IOnViewHolderRecycled vh)
            {
                vh.OnRecycled();
            }
        }

        /// <summary>
        /// Detaches the list handler so later list changes no longer notify this adapter; in
        /// ItemsSource mode there is nothing to detach.
        /// </summary>
        public void OnDestroyView()
        {
            if (_comments != null)
            _comments.CollectionChanged -= CollectionChanged;
        }

        /// <summary>
        /// One holder per kind of comment, its clicks passed on as this adapter's events.
        /// </summary>
        private RecyclerView.ViewHolder CreateCommentViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            BasePostDetailCommentViewHolder viewHolder;
            // The layout id picks the holder class: image layout, file layout, or text for any
            // other id.
            if (viewType == Resource.Layout.eltaria_postdetail_comment_image_item)
            {
                var imageViewHolder = new PostDetailCommentsImageViewHolder(itemView);
                // The event is re-raised with the adapter as sender, so subscribers need no
                // reference to the holders.
                imageViewHolder.ImageClickEvent = (sender, comment) => ImageClickEvent?.Invoke(this, comment);
                viewHolder = imageViewHolder;
            }
            else if (viewType == Resource.Layout.eltaria_postdetail_comment_file_item)
            {
                var fileViewHolder = new PostDetailCommentsFileViewHolder(itemView);
                fileViewHolder.DocClickEvent = (sender, comment) => DocClickEvent?.Invoke(this, comment);
                viewHolder = fileViewHolder;
            }
            else
            {
                viewHolder = new PostDetailCommentsTextViewHolder(itemView);
            }

            // Long press and avatar taps are forwarded for every kind of holder.
            viewHolder.LongClickEvent = (sender, comment) => LongClickEvent?.Invoke(this, comment);
            viewHolder.UserImageClickEvent = (sender, userId) => UserImageClickEvent?.Invoke(this, userId);
            return viewHolder;
        }

        /// <summary>
        /// Each change is reported with the same indexes the list used. For example, adding two
        /// comments at index 5 becomes NotifyItemRangeInserted(5, 2).
        /// </summary>
        private void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        {
                            NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                        {   
                            // Each moved item is located by its old and new starting index
                            // and notified individually.
                            foreach (var i in Enumerable.Range(0, e.NewItems.Count))
                            {
                                var oldItem = e.OldItems[i];
                                var newItem = e.NewItems[i];
                                NotifyItemMoved(e.OldStartingIndex + i, e.NewStartingIndex + i);
                            }
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        {
                            // Replaced items keep their positions, so they are only redrawn.
                            NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems.Count);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        {
                            // For example, removing one comment at index 3 becomes
                            // NotifyItemRangeRemoved(3, 1).
                            NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        {
                            // A reset carries no indexes, so every row is rebound.
                            NotifyDataSetChanged();
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed notification does not propagate
                // to the code that changed the list.
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
