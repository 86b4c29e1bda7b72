/*
 * Builds a comment row that holds text only. The constructor looks up each child view by id into
 * the fields inherited from BasePostDetailCommentViewHolder. It then calls InitBase, which
 * finishes the setup.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders
{
    /// <summary>
    /// Comment item with text only: the author's picture and name, the text, its time, the edited
    /// mark and the reactions, as the base comment item binds them.
    /// </summary>
    public class PostDetailCommentsTextViewHolder : BasePostDetailCommentViewHolder
    {
        public PostDetailCommentsTextViewHolder(View itemView) : base(itemView)
        {
            _rootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.comment_root);
            _userImageView = itemView.FindViewById<CircleImageView>(Resource.Id.user_image);
            // The avatar view may be absent from the layout. In that case no image binder is
            // created here.
            if (_userImageView != null)
            {
                _userImageBinder = new UserRoundedUrlImageViewTargetBinding(_userImageView);
            }
            // These lookups are not null-checked, so a layout without one of these ids leaves that
            // field null.
            _userNameView = itemView.FindViewById<TextView>(Resource.Id.user_name);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.comment_time);
            _commentTextView = itemView.FindViewById<TextView>(Resource.Id.comment_text);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactions);
            _editedTextView = itemView.FindViewById<TextView>(Resource.Id.edited_text);
            _separatorTextView = itemView.FindViewById<TextView>(Resource.Id.separator_text);

            // InitBase is called last so that it runs after every view field above has been
            // assigned.
            InitBase();
        }
    }
}
