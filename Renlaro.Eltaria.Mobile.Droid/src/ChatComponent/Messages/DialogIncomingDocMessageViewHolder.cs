/*
 * Shows one incoming chat message that carries a document, as a RecyclerView row with a file-type
 * icon picked from the extension, the sender's avatar and name, the time, reactions and an inline
 * quoted reply. The constructor finds the child views once, wires click and long-click listeners
 * and subscribes to the reactions view's events. Bind stores the message, attaches to its change
 * events and fills each view. The change handlers redraw only the affected part, and OnRecycled
 * detaches what Bind attached, so Bind must run before OnRecycled. User actions go to the click
 * listener, the messenger or the navigation service.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Java.Lang;
using Eltaria.Mobile.Client;
using Exception = System.Exception;
using Task = System.Threading.Tasks.Task;
using Math = System.Math;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// One instance is reused for many messages as rows scroll, so every Bind step sets each view's
    /// state outright and each Bind is paired with an OnRecycled.
    /// </summary>
    public class DialogIncomingDocMessageViewHolder
        : RecyclerView.ViewHolder,
            View.IOnLongClickListener,
            View.IOnClickListener,
            IOnViewHolderRecycled
    {
        /// <summary>
        /// Created once for UserImage in the constructor and then reused for each avatar URL passed
        /// to BindUserImage.
        /// </summary>
        private UserRoundedUrlImageViewTargetBinding _userImageBinder;
        /// <summary>
        /// Receives the avatar, document and long-press actions, and holds no state of its own
        /// here.
        /// </summary>
        private IChatMessageClickListener _clickListener;
        

        /// <summary>
        /// Runtime wrapping constructor: it finds no views and sets no listener, so every view
        /// property stays null on such an instance.
        /// </summary>
        public DialogIncomingDocMessageViewHolder(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public DialogIncomingDocMessageViewHolder(View itemView, IChatMessageClickListener clickListener)
            : base(itemView)
        {
            _clickListener = clickListener;

            // Long presses on the whole row, the file name and the icon all reach OnLongClick,
            // which does not check which view was pressed.
            itemView.SetOnLongClickListener(this);


            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.chat_message_document_container);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.chat_document_filename_rounded_layout);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.chat_document_filename_layout);
            Image = itemView.FindViewById<ImageView>(Resource.Id.chat_file_imageview);
            UserImage = itemView.FindViewById<CircleImageView>(Resource.Id.chat_file_user_imageview);
            Username = itemView.FindViewById<TextView>(Resource.Id.chat_user_name_textview);
            FileName = itemView.FindViewById<TextView>(Resource.Id.chat_file_name_textview);
            Time = itemView.FindViewById<TextView>(Resource.Id.chat_message_date_textview);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_reactions_view);
            Answer = itemView.FindViewById<ChatIncomingMessageInlaidAnswerView>(
                Resource.Id.chat_document_answer_message);
            AnswerSpace = itemView.FindViewById<Space>(Resource.Id.chat_document_answer_space);


            // These handlers are attached once for the holder's lifetime rather than per Bind,
            // which is why OnRecycled leaves them in place; they read whichever message is bound
            // at the time of the event.
            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;


            // All three views share OnClick, which tells them apart by view id.
            UserImage.SetOnClickListener(this);
            Image.SetOnClickListener(this);
            FileName.SetOnClickListener(this);

            FileName.SetOnLongClickListener(this);          
            Image.SetOnLongClickListener(this);
            

            _userImageBinder = new UserRoundedUrlImageViewTargetBinding(UserImage);


            _clickListener = clickListener;
        }
        
        #region Interfaces Implementation

        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            // The route parameters are the bound message's id and its reactions' group key and
            // group id, read when the event fires.
            await global::Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance
                .Navigate<global::Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel,
                    global::Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel.Navigation>(
                    new global::Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel.
                        Navigation(ViewModel.Id, ViewModel.Reactions.GroupKey, ViewModel.Reactions.GroupId));
        }

        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            // Passes this holder as the sender, together with the bound message, and leaves the
            // picker to whoever subscribes to the message.
            EltariaMvxMessenger.Instance.Publish(new ShowAvailableReactionsMessage(this, ViewModel));
        }

        #endregion

        /// <summary>
        /// Subscribes before drawing, so a change raised while the row is being filled still
        /// reaches the views. BindUsername sets the sender name's visibility and BindFilename the
        /// file name.
        /// </summary>
        public void Bind(ChatDialogMessageViewModel message)
        {
            // The message is stored before any subscription so that the handlers and OnRecycled
            // work on the same instance.
            this.ViewModel = message;
            this.ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            this.ViewModel.Reactions.PropertyChanged += ReactionsChanged;
            this.ViewModel.PropertyChanged += PropertyChanged;

            // Image may be null, so the handler is attached only when it is present; OnRecycled
            // repeats the same check.
            if (ViewModel.Image != null)
            {
                ViewModel.Image.PropertyChanged += ImagePropertyChanged;
            }

            // Steps that only set text or visibility can run in any order; BindAnswer also moves
            // the spacer, which changes the layout.
            BindImage(message);
            BindTime(message.CreatedAtLabel);
            BindUserImage(message.User.ImageUrl);
            BindUsername(message);
            BindFilename(message);
            BindReactions(message.Reactions);
            BindAnswer(message);
        }

        public ChatIncomingMessageInlaidAnswerView Answer { get; set; }

        public Space AnswerSpace { get; set; }

        private void BindAnswer(ChatDialogMessageViewModel message)
        {
            // The cast requires AnswerSpace to sit directly in a ConstraintLayout. The params are
            // edited and then assigned back, which makes the change take effect.
            var layoutParams = (ConstraintLayout.LayoutParams) AnswerSpace.LayoutParameters;

            if (message.OriginalMessage == null)
            {
                Answer.Visibility = ViewStates.Gone;
                // Zero bottom margin leaves no gap when there is no quoted message.
                layoutParams.SetMargins(0, 0, 0,
                    (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 0, AnswerSpace.Context.Resources.DisplayMetrics)
                );
                AnswerSpace.LayoutParameters = layoutParams;
            }
            else
            {
                // ApplyDimension multiplies by the screen density, and the int cast truncates: at
                // density 2.0, 18 dp gives 36 px, and at 1.5 it gives 27 px.
                layoutParams.SetMargins(0, 0, 0,
                    (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 18,
                        AnswerSpace.Context.Resources.DisplayMetrics)
                );
                AnswerSpace.LayoutParameters = layoutParams;
                // The quoted message is bound before the view becomes visible, so it is not shown
                // with the previous message's content.
                Answer.ViewModel = message;
                Answer.Visibility = ViewStates.Visible;
            }
        }

        private void BindImage(ChatDialogMessageViewModel message)
        {
            // Cancels any load still pending from the message this row showed before, so a late
            // icon cannot overwrite the new one.
            Glide.With(Image).Clear(Image);
            // The match is exact and case-sensitive: ".PDF" or ".docx" fall through to the default
            // generic icon. Both the ".doc" case and the default use a different drawable name
            // than a literal match on the extension would suggest.
            switch (message.FileInfos.Extension)
            {
                case ".txt":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_txt_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".doc":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_docx_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".file":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_file_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".html":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_html_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".jpg":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_jpg_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".pdf":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_pdf_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".png":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_png_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".ppt":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_ppt_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".xls":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_xls_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                case ".zip":
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_zip_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
                // The default draws the same drawable as the ".file" case, so unknown extensions
                // look like generic files.
                default:
                    Glide.With(Image).Load(Resource.Drawable.chat_store_detailled_result_task_file_link_file_white_background)
                        .Apply(new RequestOptions()
                            .CenterCrop())
                        .Into(Image);
                    break;
            }
        }

        private void BindUserImage(string url)
        {
            // The URL is passed on unchanged, and the binder decides how an empty or null URL is
            // shown.
            _userImageBinder.SetValue(url);
        }

        private void BindUsername(ChatDialogMessageViewModel message)
        {
            // The sender name is shown only when the message quotes no other message. Both
            // branches set visibility, so a recycled row never keeps the previous message's state.
            if (message.OriginalMessage == null)
            {
                Username.Visibility = ViewStates.Visible;
                Username.Text = message.User.Fullname;
            }
            else
            {
                Username.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The file name is written for every message, reply or not, so a recycled row never
        /// shows the file name of the message it displayed before.
        /// </summary>
        private void BindFilename(ChatDialogMessageViewModel message)
        {
            FileName.Text = message.FileInfos.Filename;
        }

        private void BindTime(string createdAtLabel)
        {
            // Visibility is forced on every Bind, so a row cannot stay hidden after it is
            // recycled.
            Time.Visibility = ViewStates.Visible;
            Time.Text = createdAtLabel;
        }

        private void BindReactions(ChatDialogMessageReactionsViewModel reactions)
        {
            // Redraws the whole reactions view. This method serves both Bind and the change
            // handlers.
            Reactions.BindReactions(reactions);
        }

        #region Properties

        public ConstraintLayout RootLayout { get; set; }

        public ConstraintLayout BubbleLayout { get; set; }

        public RoundedFrameLayout RoundedLayout { get; set; }

        public TextView FileName { get; set; }

        public TextView Time { get; set; }

        public TextView Username { get; set; }

        public CircleImageView UserImage { get; set; }

        public ChatMessageReactionsView Reactions { get; set; }

        public ImageView Image { get; set; }
        public ChatDialogMessageViewModel ViewModel { get; set; }

        #endregion


        #region Interfaces Handler

        public bool OnLongClick(View v)
        {
            // Every long press asks for the copy action on the bound message. Returning true
            // consumes the press, so no click follows it.
            _clickListener.OnMessageLongClicked(new CopyActionParameters()
            {
                ActionType = CopyMessageActionType.CopyMessage,
                SelectedMessage = ViewModel
            });
            return true;
        }

        private void ReactionsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset in AllReactions triggers a full redraw rather than a
            // per-item update.
            BindReactions(ViewModel.Reactions);
        }

        private void ReactionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to ReactionNumber updates the counter; every other property name on
            // the reactions object is ignored.
            if (e.PropertyName == nameof(ChatDialogMessageReactionsViewModel.ReactionNumber))
            {
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
            }
        }

        private void ImagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The icon is redrawn from FileInfos.Extension, not from the Image object itself, and
            // only when the property name matches and Image is not null.
            if (e.PropertyName == nameof(ViewModel.Image) && ViewModel.Image != null)
            {
                BindImage(ViewModel);
            }
        }

        private void PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Both checks are independent, so one event can match at most one of them, and any
            // other property name is ignored.
            if (e.PropertyName == nameof(ViewModel.Reactions))
            {
                BindReactions(ViewModel.Reactions);
            }

            if (e.PropertyName == nameof(ViewModel.OriginalMessage))
            {
                // Redraws the quoted reply and the spacer margin; the sender name is not touched
                // here.
                BindAnswer(ViewModel);
            }
        }

        public void OnClick(View v)
        {
            // The avatar reports only the user's id, while the icon and the file name both report
            // the whole message; clicks on any other id do nothing.
            if (v.Id == Resource.Id.chat_file_user_imageview)
            {
                _clickListener.OnUserImageClicked(ViewModel.User.Id);
            }
            else
            {
                if (v.Id == Resource.Id.chat_file_imageview || v.Id == Resource.Id.chat_file_name_textview)
                {
                    _clickListener.OnDocClicked(ViewModel);
                }
            }
        }
        #endregion


        public void OnRecycled()
        {
            // The inline reply view is released first, then each handler Bind attached is removed,
            // so changes to the old message stop redrawing this row once it shows another one.
            Answer.OnRecycled();

            if (ViewModel.Image != null)
            {
                // The check matches the one in Bind. If Image became non-null after Bind, this
                // removes a handler that was never added, which C# treats as a no-op.
                ViewModel.Image.PropertyChanged -= ImagePropertyChanged;
            }

            ViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            ViewModel.PropertyChanged -= PropertyChanged;
        }
    }


}
