/*
 * The row holder for one external comment. Its constructor looks up the row's labels once and
 * applies their text styles. It sends taps on reply and show-more to NavigateToDetails, and taps
 * on the profile image to the click listener. Bind is called by the adapter after each base bind
 * and reads the item view model from DataContext. It sets the visibility of the delete, reply and
 * show-more labels, plus the sub-comment indent, depending on whether this is the details view. A
 * PropertyChanged subscription keeps reply visibility in step with HasReplies after binding.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.ViewHolder
{
    public class ExternalCommentViewHolder: StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// Assigned by the adapter on each bind, and raised with the current item when reply or
        /// show-more is tapped.
        /// </summary>
        public EventHandler<ExternalCommentItemViewModel> NavigateToDetails;

        private bool _isDetailsView;
        private IExternalCommentsClickListener _clickListener;
        public ExternalCommentViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, IExternalCommentsClickListener clickListener, bool isDetailsView = false) : base(itemView, context, staticBindingSet)
        {
            _isDetailsView = isDetailsView;
            _clickListener = clickListener;

            var replyButton = ItemView.FindViewById<TextView>(Resource.Id.externalCommentReplyLabel);
            var showMoreButton = ItemView.FindViewById<TextView>(Resource.Id.externalCommentShowMoreLabel);
            var deleteButton = ItemView.FindViewById<TextView>(Resource.Id.externalCommentDeleteLabel);
            // The calls below use these lookups without a null check, so the layout must contain
            // each of them.
            var commentView = ItemView.FindViewById<TextView>(Resource.Id.externalCommentTextLabel);
            var backgroundLayout = ItemView.FindViewById<View>(Resource.Id.externalCommentBackgroundView);
            var authorLabel = ItemView.FindViewById<TextView>(Resource.Id.externalCommentAuthorNameLabel);
            var datetimeLabel = ItemView.FindViewById<TextView>(Resource.Id.externalCommentPostedDateLabel);
            var badgeLabel = ItemView.FindViewById<TextView>(Resource.Id.externalCommentAuthorBadgesLabel);

            //Format the proper string
            commentView.FormatViewText(TypefaceStyle.Normal, 14);
            backgroundLayout.FormatExternalCommentBackground();
            datetimeLabel.FormatViewTextDateTime();
            authorLabel.FormatViewText(TypefaceStyle.Bold, 15);
            badgeLabel.FormatViewText(TypefaceStyle.Normal, 12);


            //Bind the buttons
            if (replyButton != null)
            {
                replyButton.FormatViewText(TypefaceStyle.Normal, 12);
                replyButton.Click -= _navDetails_Click;
                // Reply and show-more both lead to the same details navigation.
                replyButton.Click += _navDetails_Click;
            }

            if (showMoreButton != null)
            {
                showMoreButton.FormatViewText(TypefaceStyle.Normal, 12);
                showMoreButton.Click -= _navDetails_Click;
                showMoreButton.Click += _navDetails_Click;
            }

            if (deleteButton != null)
            {
                deleteButton.FormatViewText(TypefaceStyle.Normal, 12);
                // Delete gets a red background with a corner radius of 4.
                deleteButton.Background = ThemeHelper.GetRadiusCornerDrawable(
                    new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.redColor)), 4);
            }

           

#pragma warning disable 618
            // Like the guarded block above, these calls skip labels that are missing from the
            // layout.
            replyButton?.FormatViewText(TypefaceStyle.Normal, 12);
            showMoreButton?.FormatViewText(TypefaceStyle.Normal, 12);
            deleteButton?.FormatViewText(TypefaceStyle.Normal, 12);
            if (deleteButton != null)
                deleteButton.Background = ThemeHelper.GetRadiusCornerDrawable(
                    new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.redColor)), 4);

            var externalCommentImageView = ItemView.FindViewById<ImageView>(Resource.Id.externalCommentProfileImageView);
            // The image must exist in the layout. _clickListener must also be non-null by the time
            // the image is tapped, since the handler calls it directly.
            externalCommentImageView.Click += ExternalCommentViewHolder_Click;
#pragma warning restore 618
        }

        private void ExternalCommentViewHolder_Click(object sender, EventArgs e)
        {
            // The item passed is null when DataContext is not an item view model.
            _clickListener.OnImageClicked(DataContext as ExternalCommentItemViewModel);
        }

        protected ExternalCommentViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        private void _navDetails_Click(object sender, EventArgs e)
        {
            NavigateToDetails?.Invoke(this, DataContext as ExternalCommentItemViewModel);
        }

        /// <summary>
        /// Declared with new, so it runs only when called through this type, as the adapter does.
        /// It returns early when there is no item view model or no item view.
        /// </summary>
        public new void Bind()
        {
            var viewModel = DataContext as ExternalCommentItemViewModel;
            if (viewModel == null || ItemView == null) return;

            // Removing before adding stops repeated binds of the same view model from stacking
            // handlers.
            viewModel.PropertyChanged -= ExternalCommentItemViewModel_PropertyChanged;
            viewModel.PropertyChanged += ExternalCommentItemViewModel_PropertyChanged;

            var showMoreButton = ItemView.FindViewById<TextView>(Resource.Id.externalCommentShowMoreLabel);
            var deleteButton = ItemView.FindViewById<TextView>(Resource.Id.externalCommentDeleteLabel);

            if (deleteButton != null)
            {
                // Only the comment's author sees delete.
                deleteButton.Visibility = viewModel.IsAuthor ? ViewStates.Visible : ViewStates.Gone;
            }

            BindReply(viewModel.HasReplies);

            if (_isDetailsView)
            {
                // In the details view, sub-comments are indented by 24 dp. On a screen with
                // density 2 that becomes 48 px, truncated to int.
                float leftMargin = viewModel.IsSubComment ? 24f : 0;
                var marginLayoutParams = ItemView.LayoutParameters as ViewGroup.MarginLayoutParams;

                if (marginLayoutParams != null)
                {
                    // Sets only the left margin and zeroes the other three. Reassigning
                    // LayoutParameters makes the change take effect.
                    marginLayoutParams.SetMargins((int)TypedValue.ApplyDimension(ComplexUnitType.Dip, leftMargin, ItemView.Context?.Resources?.DisplayMetrics), 0, 0, 0);
                    ItemView.LayoutParameters = marginLayoutParams;
                }
                
                if (showMoreButton != null)
                {
                    showMoreButton.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                if (showMoreButton != null)
                {
                    // In the list view, show-more is always visible.
                    showMoreButton.Visibility = ViewStates.Visible;
                }
            }

        }

        /// <summary>
        /// Reply is always hidden in the details view. In the list, it shows only when the comment
        /// has replies.
        /// </summary>
        private void BindReply(bool hasReplies)
        {
            var replyButton = ItemView.FindViewById<TextView>(Resource.Id.externalCommentReplyLabel);
            if (replyButton == null) return;
            if (_isDetailsView)
            {
                replyButton.Visibility = ViewStates.Gone;
            }
            else
            {
                replyButton.Visibility = hasReplies ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void ExternalCommentItemViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reads DataContext instead of the sender, so the update applies to whatever item the
            // holder is bound to now. Only HasReplies changes are handled.
            var viewModel = DataContext as ExternalCommentItemViewModel;
            if (viewModel == null || ItemView == null) return;

            if (e.PropertyName == nameof(viewModel.HasReplies))
            {
                BindReply(viewModel.HasReplies);
            }
        }
    }
}
