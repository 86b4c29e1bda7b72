/*
 * Holds the views of one comment row in the adapter's list mode and fills them from a
 * CommentViewModel: avatar, name, text parsed for mentions, and relative time. The holder listens
 * to its own avatar taps and row long presses and passes them to the listener it was built with.
 * Those handlers read the view model stored by the latest Bind, so Bind must run before a click is
 * handled.
 */
using System;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders
{
    public class PostDetailCommentsCommentViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled, View.IOnClickListener, View.IOnLongClickListener
    {   
        /// <summary>
        /// The parser and the image binder are created once per holder and reused on each bind.
        /// </summary>
        AndroidMentionParserComponent _mentionParser = null;
        UserRoundedUrlImageViewTargetBinding _userImageBinder = null;
        IPostDetailCommentsClickListener _clickListener = null;
        /// <summary>
        /// Zero until the first BindText captures the styled text size.
        /// </summary>
        float _defaultTextSize;

        public PostDetailCommentsCommentViewHolder(View itemView, IPostDetailCommentsClickListener clickListener) : base(itemView)
        {   
            _clickListener = clickListener;

            // Root
            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.root_layout);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.rounded_layout);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.bubble_layout);

            // Inner data
            UserImage = itemView.FindViewById<CircleImageView>(Resource.Id.userimage);
            Username = itemView.FindViewById<TextView>(Resource.Id.username);
            Time = itemView.FindViewById<TextView>(Resource.Id.time);
            Text = itemView.FindViewById<TextView>(Resource.Id.text);
            // The holder is its own click and long-click listener, for the avatar and for the
            // whole row.
            UserImage.SetOnClickListener(this);
            RootLayout.SetOnLongClickListener(this);

            // The mention parser writes parsed comment text into Text.
            _mentionParser = new AndroidMentionParserComponent(Text, new MentionParser());
            _userImageBinder = new UserRoundedUrlImageViewTargetBinding(UserImage);

            _clickListener = clickListener;
        }

        public void OnClick(View v)
        {
            // Only the avatar registers this listener, and the id check keeps other views from
            // triggering it.
            if (v.Id == Resource.Id.userimage)
            {
                _clickListener.OnUserImageClicked(ViewModel.CreatorId);
            }
        }

        public bool OnLongClick(View v)
        {   
            _clickListener.OnCommentLongClicked(ViewModel);
            // Returning true marks the long press as consumed, so Android handles it no further.
            return true;
        }

        public void OnRecycled()
        {
        }

        internal void Bind(CommentViewModel viewModel)
        {
            // The view model is stored first because the click handlers read it later.
            ViewModel = viewModel;

            BindUserImage(viewModel.UserImageViewModel.Url);
            BindUsername(viewModel.CreatorDisplayName);
            BindText(viewModel.CommentPost.Text);
            BindTime(ViewModel.CreatedAt);
        }

        private void BindUserImage(string url)
        {
            _userImageBinder.SetValue(url);
        }

        private void BindUsername(string username)
        {
            Username.Text = username;
        }

        private void BindTime(DateTime createdAt)
        {
            Time.Text = createdAt.TimeAgoLocal();
        }

        private void BindText(string comment)
        {
            _mentionParser.SetValue(comment);
            Text.Visibility = ViewStates.Visible;

            // A comment made of a single emoji is shown at 40dp. Other comments get the size the
            // styled row had at its first bind back, since a recycled holder may still carry the
            // large size.
            if (_defaultTextSize == 0)
                _defaultTextSize = Text.TextSize;
            if (comment.ContainsOneEmojiOnly())
            {
                Text.SetTextSize(ComplexUnitType.Dip, 40);
            }
            else
            {
                // TextSize reports pixels, so the saved size is restored with the Px unit;
                // restoring it as Dip would scale it a second time.
                Text.SetTextSize(ComplexUnitType.Px, _defaultTextSize);
            }
        }

        public ConstraintLayout RootLayout { get; set; }
        public ConstraintLayout BubbleLayout { get; set; }
        public RoundedFrameLayout RoundedLayout { get; set; }
        public TextView Time { get; set; }
        public TextView Text { get; set; }
        public TextView Username { get; set; }
        public CircleImageView UserImage { get; set; }
        /// <summary>
        /// Set by Bind and read by OnClick and OnLongClick.
        /// </summary>
        public CommentViewModel ViewModel { get; set; }
    }
}
