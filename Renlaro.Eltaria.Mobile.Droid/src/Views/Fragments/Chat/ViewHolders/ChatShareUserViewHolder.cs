/*
 * One user row in the share list, showing first and last name, a round profile picture and a send
 * button that follows the view model's sending state. Bind stores the view model, subscribes to
 * its PropertyChanged and pushes the current state into the button. PropertyChanged then refreshes
 * the button when MessageSent or IsSendingMessage changes. Touches on the picture or names report
 * the user id, and touches on the inner send button report the view model. OnRecycled unsubscribes
 * and clears the picture, so each Bind must be followed by OnRecycled before the next Bind.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatShareUserViewHolder : RecyclerView.ViewHolder, View.IOnTouchListener, IOnViewHolderRecycled
    {
        private IChatShareLinkClickListener _clickListener;

        public ChatShareUserViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChatShareUserViewHolder(View itemView, IChatShareLinkClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            Firstname = itemView.FindViewById<TextView>(Resource.Id.Firstname);
            Lastname = itemView.FindViewById<TextView>(Resource.Id.Lastname);
            Image = itemView.FindViewById<ImageView>(Resource.Id.Image);
            SendButton = itemView.FindViewById<ChatShareSendButtonView>(Resource.Id.SendButton);
            // OnTouch tells the send button apart from the other views by comparing against
            // SendButton.SendButton's id.
            SendButton.RegisterInnerOnTouchListener(this);
            Image.SetOnTouchListener(this);
            Firstname.SetOnTouchListener(this);
            Lastname.SetOnTouchListener(this);
            InitLayout();
        }

        public void Bind(ChatShareUserItemViewModel user)
        {
            ViewModel = user;
            // Bind does not unsubscribe from any earlier view model. The subscription is removed
            // only in OnRecycled.
            ViewModel.PropertyChanged += PropertyChanged;
            SendButton.BindMessageSending(ViewModel.IsSendingMessage, ViewModel.MessageSent);
            SendButton.BindMessageSent(ViewModel.MessageSent);
            BindFirstname(user.Firstname);
            BindLastname(user.Lastname);
            BindImage(user.Id);
        }

        private void InitLayout()
        {
            ThemeHelper.FormatViewText(Firstname, TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(Lastname, TypefaceStyle.Bold, 15f);
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The two checks are independent, and any other property name is ignored.
            if (e.PropertyName == nameof(ViewModel.MessageSent))
            {
                SendButton.BindMessageSent(ViewModel.MessageSent);
            }

            if (e.PropertyName == nameof(ViewModel.IsSendingMessage))
            {
                SendButton.BindMessageSending(ViewModel.IsSendingMessage, ViewModel.MessageSent);
            }
        }

        private void BindFirstname(string firstname)
        {
            Firstname.Text = firstname;
        }

        private void BindLastname(string lastname)
        {
            Lastname.Text = lastname;
        }

        private void BindImage(Guid userId)
        {
            // Asks the CDN service for the small profile image of this user.
            var imageUrl = ImageCdnService.Instance.GetUserProfileImage(userId, global::Eltaria.DataObject.Media.MediaSize.Small);

            // The male user icon is shown both when there is no URL and, through Error, when the
            // load fails. Both paths apply a circle crop.
            if (imageUrl.IsNotNullOrWhiteSpace())
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(Image.Context).Load(imageUrl)
                    .Apply(new RequestOptions()
                        .CircleCrop()
                        .Error(Resource.Drawable.User_male_icon))
                    .Into(Image);
            }
            else
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(Image.Context).Load(Resource.Drawable.User_male_icon)
                      .Apply(new RequestOptions()
                          .CircleCrop())
                      .Into(Image);
            }
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // For the picture and names only ACTION_UP reports a click, using the bound view
            // model's Id.
            if (v.Id == Image.Id || v.Id == Firstname.Id || v.Id == Lastname.Id)
            {
                if (e.Action == MotionEventActions.Up)
                {
                    _clickListener.OnUserImageClicked(ViewModel.Id);
                }
            }
            else if (v.Id == SendButton.SendButton.Id && e.Action == MotionEventActions.Up)
            {
                // Toggling Pressed on and off gives the pressed-state change, since the consumed
                // touch never reaches the button's own handling.
                SendButton.SendButton.Pressed = true;
                SendButton.SendButton.Pressed = false;
                _clickListener.OnUserSendButtonClicked(ViewModel);
            }

            // Returning true consumes every event from all these views, which also keeps the
            // following events, including Up, coming here.
            return true;
        }

        public void OnRecycled()
        {
            // Unsubscribing stops this holder from reacting to a view model it no longer shows.
            // Clearing Glide cancels a pending profile load so it can't land in the reused row.
            ViewModel.PropertyChanged -= PropertyChanged;
            GlideHelper.WithCurrentFragmentOrDefaultContext(Image.Context).Clear(Image);
        }

        public TextView Firstname { get; set; }

        public TextView Lastname { get; set; }

        public ImageView Image { get; set; }

        public ChatShareSendButtonView SendButton { get; set; }

        public ChatShareUserItemViewModel ViewModel { get; set; }
    }
}
