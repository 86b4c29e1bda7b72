/*
 * Displays one room row in the share-link list with its name, a round picture, an encryption icon
 * and a send button whose state follows the room's sending progress. Bind stores a
 * ChatShareDialogItemViewModel, pushes its IsSendingMessage and MessageSent values into the
 * ChatShareSendButtonView, and subscribes to property changes to keep the button current.
 * OnRecycled removes that subscription and clears the picture load. Touches on the send button and
 * on the row root go to the IChatShareLinkClickListener as send and open actions.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using MvvmCross;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatShareDialogViewHolder : RecyclerView.ViewHolder, View.IOnTouchListener, IOnViewHolderRecycled
    {
        /// <summary>
        /// Receives send and open taps together with the bound room view model.
        /// </summary>
        private IChatShareLinkClickListener _clickListener;
        
        /// <summary>
        /// Constructor used by the Android runtime to wrap an existing Java object; it sets up no
        /// views and no listener.
        /// </summary>
        public ChatShareDialogViewHolder(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChatShareDialogViewHolder(View itemView, IChatShareLinkClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            
            Root = itemView?.FindViewById<ConstraintLayout>(Resource.Id.root);
            RoomName = itemView?.FindViewById<TextView>(Resource.Id.room_name);
            RoomPicture = itemView?.FindViewById<ImageView>(Resource.Id.room_picture);
            SendButton = itemView?.FindViewById<ChatShareSendButtonView>(Resource.Id.room_send_button);
            EncryptedIcon = itemView?.FindViewById<ImageView>(Resource.Id.room_encryption_state_icon);

            // The row and the send button's inner view share this holder as touch listener;
            // OnTouch tells them apart by id.
            itemView.SetOnTouchListener(this);
            SendButton.RegisterInnerOnTouchListener(this);
            
            // Styling runs once per holder, not on each bind.
            InitLayout();
        }

        public void Bind(ChatShareDialogItemViewModel viewModel)
        {
            ViewModel = viewModel;
            // One handler is added per Bind and OnRecycled removes it, so Bind and OnRecycled must
            // alternate.
            ViewModel.PropertyChanged += PropertyChanged;
            
            // The sending state is bound before the sent state, and both calls receive
            // MessageSent, so the button sees both values.
            SendButton.BindMessageSending(ViewModel.IsSendingMessage, ViewModel.MessageSent);
            SendButton.BindMessageSent(ViewModel.MessageSent);

            BindRoomName(viewModel.Name);
            BindRoomPicture(viewModel.DialogPictureUrl);
            BindEncryptedIcon(viewModel.RoomEncryptionType);
        }

        private void InitLayout()
        {
            ThemeHelper.FormatViewText(RoomName, TypefaceStyle.Bold, 15);

            // The same public icon is loaded for every row and tinted with the theme's button
            // color; BindEncryptedIcon only toggles its visibility.
            Glide
                .With(EncryptedIcon.Context)
                .Load(Resource.Drawable.ic_public_19)
                .Into(EncryptedIcon);

            EncryptedIcon.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only MessageSent and IsSendingMessage changes reach the button; other property
            // changes are ignored.
            if (e.PropertyName == nameof(ChatShareDialogItemViewModel.MessageSent))
            {
                SendButton.BindMessageSent(ViewModel.MessageSent);
            }

            if (e.PropertyName == nameof(ChatShareDialogItemViewModel.IsSendingMessage))
            {
                SendButton.BindMessageSending(ViewModel.IsSendingMessage, ViewModel.MessageSent);
            }
        }

        private void BindRoomName(string roomName)
        {
            RoomName.Text = roomName;
        }

        private void BindRoomPicture(string pictureUrl)
        {
            // A URL loads circle-cropped and falls back to the default profile picture on error;
            // an empty or whitespace URL shows the default picture, also circle-cropped.
            if (pictureUrl.IsNotNullOrWhiteSpace())
            {
                Glide
                    .With(RoomPicture)
                    .Load(pictureUrl)
                    .Apply(new RequestOptions()
                        .CircleCrop()
                        .Error(Resource.Drawable.ic_default_profile_picture))
                    .Into(RoomPicture);
            }
            else
            {
                Glide
                    .With(RoomPicture)
                    .Load(Resource.Drawable.ic_default_profile_picture)
                    .Apply(new RequestOptions()
                        .CircleCrop())
                    .Into(RoomPicture);
            }
        }

        private void BindEncryptedIcon(global::Eltaria.DataObject.Chat.RoomEncryptionTypeSdo encryptionType)
        {
            // The icon is shown for every encryption type except ClearText.
            EncryptedIcon.Visibility = encryptionType != global::Eltaria.DataObject.Chat.RoomEncryptionTypeSdo.ClearText
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Only Up events act, yet every event returns true and is consumed.
            if (e.Action == MotionEventActions.Up)
            {
                if (v.Id == SendButton.SendButton.Id)
                {
                    // Pressed is set and then cleared before the listener is called, which toggles
                    // the button's pressed state once.
                    SendButton.SendButton.Pressed = true;
                    SendButton.SendButton.Pressed = false;
                    
                    _clickListener.OnDialogSendButtonClicked(ViewModel);
                }
                else if (v.Id == Root.Id)
                {
                    _clickListener.OnDialogClicked(ViewModel);
                }
            }
            
            return true;
        }

        public void OnRecycled()
        {
            ViewModel.PropertyChanged -= PropertyChanged;
            
            // ViewModel stays assigned after recycling; the next Bind replaces it.
            Glide.With(RoomPicture).Clear(RoomPicture);
        }

        public ConstraintLayout Root { get; set; }

        public TextView RoomName { get; set; }

        public ImageView RoomPicture { get; set; }

        public ImageView EncryptedIcon { get; set; }

        public ChatShareSendButtonView SendButton { get; set; }

        public ChatShareDialogItemViewModel ViewModel { get; set; }
    }
}
