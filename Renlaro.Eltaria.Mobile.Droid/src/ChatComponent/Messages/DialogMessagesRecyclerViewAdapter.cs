/*
 * Shows a chat history that arrives as message groups in a RecyclerView by flattening it into one
 * list where each group's messages are followed by a header entry for that group. Adapter
 * positions are indices into that flat list, and view types are layout resource ids: the template
 * selector picks one for each message, and headers use Style.HeaderTemplateId. OnCreateViewHolder
 * inflates the layout, wraps it in the matching holder and applies theme fonts, colors and sizes
 * once per holder, while OnBindViewHolder routes each entry to that holder's Bind. When the groups
 * source raises collection-change events, MessagesCollectionChanged edits the flat list in place
 * and sends the matching notify calls, or rebuilds the list for Reset and for a replaced group.
 * The sticky-header methods search forward from the last visible row for the next header entry.
 * Style must be set before the list asks for view types, and SetRecyclerView before the sticky
 * header asks for a header position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.Models;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Resources.Styles.ListItems;
using Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Audio;
using Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Doc;
using Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Image;
using Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Text;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using MvvmCross.Binding.Extensions;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Models.Config;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Services.Theme.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// Serves both as the list's adapter and as the data side of the sticky header decoration,
    /// which reads the same flat Messages list through the interface methods at the end.
    /// </summary>
    public class DialogMessagesRecyclerViewAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter ,
        ChatStickyHeaderItemDecoration.IStickyHeaderInterface
    {
        /// <summary>
        /// Read only by GetHeaderPositionForItem, which casts its layout manager to
        /// LinearLayoutManager, so the list must use that layout manager or a subclass of it.
        /// </summary>
        DialogMessagesRecyclerView _recyclerView;

        /// <summary>
        /// Maps a message to the layout resource id that serves as its view type. Only the groups
        /// constructor creates it.
        /// </summary>
        MvxDialogMessagesTemplateSelector _templateSelector;

        /// <summary>
        /// Handed to each view holder when it is created, so setting a new listener reaches only
        /// holders created after that.
        /// </summary>
        IChatMessageClickListener _clickListener;

        /// <summary>
        /// The grouped source. Its change events drive MessagesCollectionChanged, and BuildFlatList
        /// reads it again whenever the whole list is rebuilt.
        /// </summary>
        IEnumerable<IMessageGroup> _source;

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java object. It builds no list,
        /// subscribes to nothing and leaves Messages and the template selector null.
        /// </summary>
        public DialogMessagesRecyclerViewAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        /// <summary>
        /// Unhooking the handler drops the source's delegate reference to this adapter, so no more
        /// list edits or notify calls come from the source. Unlike ClearEvents, it keeps the click
        /// listener.
        /// </summary>
        public void OnDestroyView()
        {
            if (_source is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= MessagesCollectionChanged;
            }
        }

        /// <summary>
        /// Builds the flat list in one pass. For two groups A (2 messages) and B (1 message) the
        /// result is A1, A2, header A, B1, header B, which is 5 entries. A null groups sequence
        /// gives an empty list.
        /// </summary>
        public DialogMessagesRecyclerViewAdapter(IEnumerable<IMessageGroup> groups)
        {
            // Must be assigned before BuildFlatList, which reads _source.
            _source = groups;
            Messages = BuildFlatList();

            // Subscribing after the list is built means the first change event finds Messages
            // already filled.
            if (_source is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += MessagesCollectionChanged;
            }

            // GetItemViewType relies on this selector for every message entry.
            _templateSelector = new MvxDialogMessagesTemplateSelector();
        }

        /// <summary>
        /// Index equals adapter position. Entries are MessageItem or HeaderMessageItem, and a
        /// group's messages always come before its header. Assigning a new list from outside sends
        /// no notification to the RecyclerView.
        /// </summary>
        public List<BaseMessageItem> Messages { get; set; }

        /// <summary>
        /// Supplies the header layout id, avatar sizes, link mask and link colors. Every Apply*
        /// method skips all styling when it is null, but GetItemViewType, OnCreateViewHolder and
        /// GetHeaderLayout read HeaderTemplateId from it with no null check.
        /// </summary>
        public DialogMessagesRecyclerViewStyle Style { get; set; }

        /// <summary>
        /// Holds the child view ids used to find views in the layouts. Any Apply* method that runs
        /// with a non-null Style fills this with default accessors when it is empty, so later
        /// holders also get that default instance.
        /// </summary>
        public MessageDefaultElementAccessors Accessors { get; set; }

        /// <summary>
        /// Has the same effect as setting Accessors directly. Holders already created keep the
        /// value they received.
        /// </summary>
        public void SetDefaultElementAccessors(MessageDefaultElementAccessors accessors)
        {
            Accessors = accessors;
        }

        public void SetMessageClickListener(IChatMessageClickListener clickListener)
        {
            _clickListener = clickListener;
        }

        public void SetRecyclerView(DialogMessagesRecyclerView recyclerView)
        {
            _recyclerView = recyclerView;
        }

        /// <summary>
        /// Headers count as items, so two groups holding 2 and 1 messages give 5.
        /// </summary>
        public override int ItemCount => Messages.Safe().Count();

        /// <summary>
        /// The id is the position itself, so an entry's id changes whenever entries are inserted or
        /// removed before it.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// The returned number is a layout resource id that CreateItemViewHolder inflates as it is.
        /// Any entry that is not a MessageItem is treated as a header.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var model = Messages.ElementAt(position) as MessageItem;
            
            if (model != null)
            {
                return _templateSelector.GetItemViewType(model.Message);
            }
            return Style.HeaderTemplateId;
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The header id is checked first, so a message layout that shared the header layout id
            // would be built as a header.
            if (viewType == Style.HeaderTemplateId)
            {
                var view = CreateHeaderViewHolder(parent);
                ApplyHeaderStyle(view.ItemView);
                return view;
            }
            else
            {
                // A view type with no case in CreateItemViewHolder yields null here.
                return CreateItemViewHolder(parent, viewType);
            }
        }

        public override bool OnFailedToRecycleView(Java.Lang.Object holder)
        {
            // Adds nothing to the base behaviour.
            return base.OnFailedToRecycleView(holder);
        }
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            // The base runs first. After it, holders that implement IOnViewHolderRecycled get
            // OnRecycled, and other holders get nothing extra.
            base.OnViewRecycled(holder);

            if (holder is IOnViewHolderRecycled videoViewHolder)
            {
                videoViewHolder.OnRecycled();
            }
        }

        AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CreateHeaderViewHolder(ViewGroup parent)
        {
            var inflater = LayoutInflater.From(parent.Context);
            // Passing false leaves the view unattached, because RecyclerView attaches item views
            // itself.
            var view = inflater.Inflate(Style.HeaderTemplateId, parent, false);

            ApplyHeaderStyle(view);

            return new DialogHeaderMessageViewHolder(view, Accessors, _clickListener);
        }

        /// <summary>
        /// Each case pairs one layout id with one holder type and one style method. Text and system
        /// holders receive Accessors, while image, doc and audio holders receive only the click
        /// listener.
        /// </summary>
        AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CreateItemViewHolder(
            ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            // viewType is the layout resource id chosen in GetItemViewType, so it is inflated
            // directly.
            var view = inflater.Inflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.chat_message_item_incoming:
                    var incomingTextVh = new DialogIncomingMessageViewHolder(view, Accessors, _clickListener);
                    ApplyIncomingTextStyle(incomingTextVh);
                    return incomingTextVh;

                case Resource.Layout.chat_message_item_outcoming:
                    var outComingTextVh = new DialogOutcomingMessageViewHolder(view, Accessors, _clickListener);
                    ApplyOutcomingTextStyle(outComingTextVh);
                    return outComingTextVh;

                case Resource.Layout.chat_message_item_system:
                    var systemVh = new DialogSystemMessageViewHolder(view, Accessors, _clickListener);
                    ApplySystemMessageStyle(systemVh);
                    return systemVh;

                case Resource.Layout.chat_message_item_outcoming_image:
                    var outcomingImageVh = new DialogOutcomingImageMessageViewHolder(view, _clickListener);
                    ApplyOutcomingImageStyle(outcomingImageVh);
                    return outcomingImageVh;
                    
                case Resource.Layout.chat_message_item_incoming_image:
                    var incomingImageVh = new DialogIncomingImageMessageViewHolder(view, _clickListener);
                    ApplyIncomingImageStyle(incomingImageVh);
                    return incomingImageVh;

                case Resource.Layout.chat_message_item_outcoming_doc:
                    var outcomingDocVh = new DialogOutcomingDocMessageViewHolder(view, _clickListener);
                    ApplyOutcomingDocStyle(outcomingDocVh);
                    return outcomingDocVh;

                case Resource.Layout.chat_message_item_incoming_doc:
                    var incomingDocVh = new DialogIncomingDocMessageViewHolder(view, _clickListener);
                    ApplyIncomingDocStyle(incomingDocVh);
                    return incomingDocVh;

                case Resource.Layout.chat_message_item_outcoming_audio:
                    var outcomingAudioVh = new DialogOutcomingAudioMessageViewHolder(view, _clickListener);
                    ApplyOutcomingAudioStyle(outcomingAudioVh);
                    return outcomingAudioVh;

                case Resource.Layout.chat_message_item_incoming_audio:
                    var incomingAudioVh = new DialogIncomingAudioMessageViewHolder(view, _clickListener);
                    ApplyIncomingAudioStyle(incomingAudioVh);
                    return incomingAudioVh;

                default:
                    // An unmatched view type produces no holder.
                    return null;
            }
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // The flat index equals the adapter position, so position 3 in A1, A2, header A, B1,
            // header B binds B1.
            var dataContext = Messages.Safe().ElementAt(position);

            if (dataContext is MessageItem messageItem)
            {
                OnBindItemViewHolder(holder, messageItem.Message);
            }
            else
            {
                // Anything that is not a MessageItem is cast to HeaderMessageItem, so any other
                // BaseMessageItem subclass throws InvalidCastException here.
                var sectionDataContext = (HeaderMessageItem)dataContext;
                OnBindHeaderViewHolder(holder, sectionDataContext.MessageGroup);
            }
        }

        /// <summary>
        /// The branch chosen here must match the layout the template selector picked for the same
        /// message, because each helper casts the holder to one concrete type. Checks run in order
        /// image or gif, then audio, then file, then plain text, so a message with both an image
        /// and a file binds as an image. A type other than System, Incoming or Outcoming binds
        /// nothing.
        /// </summary>
        void OnBindItemViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage dataContext)
        {
            // A null message leaves the holder untouched.
            if (dataContext == null)
            {
                return;
            }

            switch (dataContext.Type)
            {
                case ChatDialogMessageType.System:
                    OnBindSystemMessageViewHolder(holder, dataContext);
                    break;

                case ChatDialogMessageType.Incoming:

                    // A gif counts as an image even when ContainsImage is false, so it goes to the
                    // image holder.
                    if (dataContext.ContainsImage || dataContext.GifViewModel != null)
                    {
                        OnBindIncomingImageMessageViewHolder(holder, dataContext);
                        break;
                    }

                    if (dataContext.ContainsAudio)
                    {
                        OnBindIncomingAudioMessageViewHolder(holder, dataContext);
                        // return and break have the same effect here, because nothing follows the
                        // switch.
                        return;
                    }

                    if (dataContext.ContainsFile)
                    {
                        OnBindIncomingDocMessageViewHolder(holder, dataContext);
                        return;
                    }

                    OnBindIncomingMessageViewHolder(holder, dataContext);
                    break;

                case ChatDialogMessageType.Outcoming:

                    if (dataContext.ContainsImage || dataContext.GifViewModel != null)
                    {
                        OnBindOutcomingImageMessageViewHolder(holder, dataContext);
                        return;
                    }

                    if (dataContext.ContainsAudio)
                    {
                        OnBindOutcomingAudioMessageViewHolder(holder, dataContext);
                        return;
                    }

                    if (dataContext.ContainsFile)
                    {
                        OnBindOutcomingDocMessageViewHolder(holder, dataContext);
                        return;
                    }

                    OnBindOutcomingMessageViewHolder(holder, dataContext);
                    break;
            }
        }

        /// <summary>
        /// Each binding helper below casts the holder to the type created for its layout and the
        /// message to ChatDialogMessageViewModel. A message of any other runtime type throws
        /// InvalidCastException.
        /// </summary>
        void OnBindSystemMessageViewHolder(
        AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogSystemMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        void OnBindIncomingMessageViewHolder(
            AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogIncomingMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        void OnBindOutcomingMessageViewHolder(
            AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogOutcomingMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        /// <summary>
        /// Receives both image and gif messages, as chosen in OnBindItemViewHolder.
        /// </summary>
        void OnBindIncomingImageMessageViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder,
            IMessage message)
        {
            var viewHolder = (DialogIncomingImageMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        void OnBindOutcomingImageMessageViewHolder(
            AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogOutcomingImageMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        /// <summary>
        /// Receives incoming messages that carry a file but no image, gif or audio.
        /// </summary>
        void OnBindIncomingDocMessageViewHolder(
           AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogIncomingDocMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        void OnBindOutcomingDocMessageViewHolder(
            AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogOutcomingDocMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        /// <summary>
        /// Receives outgoing messages that carry audio but no image or gif.
        /// </summary>
        void OnBindOutcomingAudioMessageViewHolder(
            AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogOutcomingAudioMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        void OnBindIncomingAudioMessageViewHolder(
           AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessage message)
        {
            var viewHolder = (DialogIncomingAudioMessageViewHolder)holder;
            var dataContext = (ChatDialogMessageViewModel)message;

            viewHolder.Bind(dataContext);
        }

        /// <summary>
        /// The header holder binds the whole group, not a single message.
        /// </summary>
        void OnBindHeaderViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, IMessageGroup sectionViewModel)
        {
            var viewHolder = (DialogHeaderMessageViewHolder)holder;

            viewHolder.Bind(sectionViewModel);
        }

        /// <summary>
        /// Does nothing when Style is null. Looks up the header label by Accessors.HeaderLabelId
        /// and uses it without a null check, so the header layout must contain that view. The
        /// padding of 20 and 10 is in pixels, because SetPadding takes pixels.
        /// </summary>
        void ApplyHeaderStyle(View header)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var text = header.FindViewById<TextView>(Accessors.HeaderLabelId);
            ThemeHelper.FormatViewText(text, TypefaceStyle.Normal, 12f);

            text.SetTextColor(ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor());
            text.SetBackgroundColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());

            text.SetPadding(20, 10, 20, 10);
        }

        /// <summary>
        /// Applies a 13 sp normal font and the system-message color. A layout without the label is
        /// left unstyled rather than failing.
        /// </summary>
        void ApplySystemMessageStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            var itemView = holder.ItemView;

            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var systemMessage = itemView.FindViewById<TextView>(Accessors.SystemMessageLabelId);
            if (systemMessage != null)
            {
                ThemeHelper.FormatViewText(systemMessage, TypefaceStyle.Normal, 13f);
                systemMessage.SetTextColor(ThemeService.Instance.ChatSystemMessageForegroundColor.ToAndroidColor());
            }
        }

        /// <summary>
        /// The username and time views are used without null checks, so the incoming text layout
        /// must contain both. The avatar, bubble, message text and reactions views are optional.
        /// The time label gets 30 pixels of top padding.
        /// </summary>
        void ApplyIncomingTextStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var incommingUsername = holder.ItemView.FindViewById<TextView>(Accessors.IncomingUsernameId);
            ThemeHelper.FormatViewText(incommingUsername, TypefaceStyle.Bold, 15f);
            incommingUsername.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

            var incomingTextTime = holder.ItemView.FindViewById<TextView>(Accessors.IncomingTextTimeLabelId);
            ThemeHelper.FormatViewTextDateTime(incomingTextTime);
            incomingTextTime.SetTextColor(ThemeService.Instance.ChatIncomingDateForegroundColor.ToAndroidColor());
            incomingTextTime.SetPadding(0, 30, 0, 0);

            var incomingAvatar = holder.ItemView.FindViewById<CircleImageView>(Accessors.IncomingUserAvatarId);
            if (incomingAvatar != null)
            {
                // These sizes go into the existing layout params, so the avatar takes them when it
                // is next laid out.
                incomingAvatar.LayoutParameters.Width = Style.IncomingAvatarWidth;
                incomingAvatar.LayoutParameters.Height = Style.IncomingAvatarHeight;
            }

            var incomingMessageBubble = holder.ItemView.FindViewById<View>(Accessors.IncomingBubbleId);
            if (incomingMessageBubble!=null)
            {
                incomingMessageBubble.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
            }

            var incomingText = holder.ItemView.FindViewById<TextView>(Accessors.IncomingTextId);
            if (incomingText != null)
            {
                ThemeHelper.FormatViewText(incomingText, TypefaceStyle.Normal, 15f);
                incomingText.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());

                // The integer from Style is read as Linkify flags, so matching text such as web
                // addresses becomes links in the link color set next.
                incomingText.AutoLinkMask = (MatchOptions)Style.TextAutoLinkMask;
                incomingText.SetLinkTextColor(Style.IncomingTextLinkColor);
                ConfigureLinksBehavior(incomingText);
            }

            var incomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Accessors.IncomingReactionsViewId);
            if (incomingReactionsView != null)
            {
                incomingReactionsView.SetIncomingStyle(Accessors, Style);
            }
        }

        /// <summary>
        /// The time view is used without a null check, while the bubble, text, reactions and status
        /// views are optional. The status icon is found by a fixed resource id rather than through
        /// Accessors.
        /// </summary>
        void ApplyOutcomingTextStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var outcomingTextTime = holder.ItemView.FindViewById<TextView>(Accessors.OutcomingTextTimeLabelId);
            ThemeHelper.FormatViewTextDateTime(outcomingTextTime);
            outcomingTextTime.SetTextColor(ThemeService.Instance.ChatOutcomingDateForegroundColor.ToAndroidColor());

            outcomingTextTime.SetPadding(0, 30, 0, 0);

            var outcomingMessageBubble = holder.ItemView.FindViewById<View>(Accessors.OutcomingBubbleId);
            if (outcomingMessageBubble != null)
            {
                outcomingMessageBubble.SetBackgroundColor(ThemeService.Instance.ChatOutcomingMessageBackgroundColor.ToAndroidColor());
            }

            var outcomingText = holder.ItemView.FindViewById<TextView>(Accessors.OutcomingTextId);
            if (outcomingText != null)
            {
                ThemeHelper.FormatViewText(outcomingText, TypefaceStyle.Normal, 15f);
                outcomingText.SetTextColor(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());
                
                outcomingText.AutoLinkMask = (MatchOptions)Style.TextAutoLinkMask;
                outcomingText.SetLinkTextColor(Style.OutcomingTextLinkColor);
                ConfigureLinksBehavior(outcomingText);
            }

            var outcomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Accessors.OutcomingReactionsViewId);
            if (outcomingReactionsView != null)
            {
                outcomingReactionsView.SetOutcomingStyle(Accessors, Style);
            }

            var chatMessageOutcomingStatus = holder.ItemView.FindViewById<ImageView>(Resource.Id.chat_message_item_outcoming_status);
            if (chatMessageOutcomingStatus != null)
            {
                // Glide loads the sending-loader drawable into the status icon, and the color
                // filter below then tints it.
                Glide.With(chatMessageOutcomingStatus).Load(Resource.Drawable.ic_white_sending_loader).Into(chatMessageOutcomingStatus);

                // The first call resolves the color resource through ContextCompat and stores it
                // under the key "EltariaRed". Later calls from any style method reuse the cached
                // Color.
                if (!GlobalCache.ColorsCache.TryGet("EltariaRed",  out Color myColorFilter))
                {
                    myColorFilter = new Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltariaRed));
                    GlobalCache.ColorsCache.Add("EltariaRed", myColorFilter);
                }

                // SrcIn keeps the icon's alpha and replaces its color, so only the visible pixels
                // of the loader turn red.
                chatMessageOutcomingStatus.SetColorFilter(myColorFilter, PorterDuff.Mode.SrcIn);
            }
        }

        /// <summary>
        /// Looks views up by fixed resource ids of the incoming image layout, so Accessors matters
        /// here only for the reactions styling. The time label is always white.
        /// </summary>
        void ApplyIncomingImageStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var incommingUsername = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_image_username);
            ThemeHelper.FormatViewText(incommingUsername, TypefaceStyle.Bold, 14f);
            incommingUsername.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

            var incomingTextTime = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_image_time);
            ThemeHelper.FormatViewTextDateTime(incomingTextTime);
            incomingTextTime.SetTextColor(Color.White);

            var incomingAvatar = holder.ItemView.FindViewById<CircleImageView>(Resource.Id.chat_message_item_incoming_image_user_avatar);
            if (incomingAvatar != null)
            {
                incomingAvatar.LayoutParameters.Width = Style.IncomingAvatarWidth;
                incomingAvatar.LayoutParameters.Height = Style.IncomingAvatarHeight;
            }

            var incomingMessageBubble = holder.ItemView.FindViewById<View>(Resource.Id.chat_message_item_incoming_image_bubble);
            if (incomingMessageBubble != null)
            {
                incomingMessageBubble.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
            }

            var incomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_message_item_incoming_image_reactions_view);
            if (incomingReactionsView != null)
            {
                incomingReactionsView.SetIncomingStyle(Accessors, Style);
            }
        }

        /// <summary>
        /// Uses the outgoing image layout's fixed ids. The status icon is loaded through
        /// GlideHelper.WithCurrentFragmentOrDefaultContext with the view's context, not through
        /// Glide.With(view).
        /// </summary>
        void ApplyOutcomingImageStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var outcomingTextTime = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_outcoming_image_time);
            ThemeHelper.FormatViewTextDateTime(outcomingTextTime);
            outcomingTextTime.SetTextColor(ThemeService.Instance.ChatOutcomingDateForegroundColor.ToAndroidColor());

            var outcomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_message_item_outcoming_image_reactions_view);
            if (outcomingReactionsView != null)
            {
                outcomingReactionsView.SetOutcomingStyle(Accessors, Style);
            }

            var outcomingImageStatus = holder.ItemView.FindViewById<ImageView>(Resource.Id.chat_message_item_outcoming_image_status);
            if (outcomingImageStatus != null)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(outcomingImageStatus.Context).Load(Resource.Drawable.ic_white_sending_loader).Into(outcomingImageStatus);
                if (!GlobalCache.ColorsCache.TryGet("EltariaRed",  out Color myColorFilter))
                {
                    myColorFilter = new Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltariaRed));
                    GlobalCache.ColorsCache.Add("EltariaRed", myColorFilter);
                }

                outcomingImageStatus.SetColorFilter(myColorFilter, PorterDuff.Mode.SrcIn);
            }
        }

        /// <summary>
        /// Looks up views using the incoming image layout's ids, so the incoming doc layout must
        /// define its username, time, avatar, bubble and reactions views with those same ids. The
        /// username, file name and time views are used without null checks.
        /// </summary>
        void ApplyIncomingDocStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var incomingUsername = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_image_username);
            ThemeHelper.FormatViewText(incomingUsername, TypefaceStyle.Bold, 14f);
            incomingUsername.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

            // The file name takes the username color.
            holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_doc_file_name).SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

            var incomingTextTime = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_image_time);
            ThemeHelper.FormatViewTextDateTime(incomingTextTime);
            incomingTextTime.SetTextColor(ThemeService.Instance.ChatIncomingDateForegroundColor.ToAndroidColor());

            incomingTextTime.SetPadding(0, 30, 0, 0);

            var incomingAvatar = holder.ItemView.FindViewById<CircleImageView>(Resource.Id.chat_message_item_incoming_image_user_avatar);
            if (incomingAvatar != null)
            {
                incomingAvatar.LayoutParameters.Width = Style.IncomingAvatarWidth;
                incomingAvatar.LayoutParameters.Height = Style.IncomingAvatarHeight;
            }

            var incomingMessageBubble = holder.ItemView.FindViewById<View>(Resource.Id.chat_message_item_incoming_image_bubble);
            if (incomingMessageBubble != null)
            {
                incomingMessageBubble.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
            }

            var incomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_message_item_incoming_image_reactions_view);
            if (incomingReactionsView != null)
            {
                incomingReactionsView.SetIncomingStyle(Accessors, Style);
            }
        }

        /// <summary>
        /// Finds the bubble and file name through Accessors, and the time, reactions and status
        /// views through the outgoing image layout's ids. The time view is used without a null
        /// check.
        /// </summary>
        void ApplyOutcomingDocStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var outcomingMessageBubble = holder.ItemView.FindViewById<View>(Accessors.OutcomingBubbleDocId);
            if (outcomingMessageBubble != null)
            {
                outcomingMessageBubble.SetBackgroundColor(ThemeService.Instance.ChatOutcomingMessageBackgroundColor.ToAndroidColor());
            }

            var outcomingFileName = holder.ItemView.FindViewById<TextView>(Accessors.OutcomingFileNameId);
            if (outcomingFileName != null)
            {
                ThemeHelper.FormatViewText(outcomingFileName, TypefaceStyle.Normal, 15f);
                outcomingFileName.SetTextColor(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());

                // Link detection on the file name uses the same mask and outgoing link color as
                // plain outgoing text.
                outcomingFileName.AutoLinkMask = (MatchOptions)Style.TextAutoLinkMask;
                outcomingFileName.SetLinkTextColor(Style.OutcomingTextLinkColor);
                ConfigureLinksBehavior(outcomingFileName);
            }

            var outcomingTextTime = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_outcoming_image_time);
            ThemeHelper.FormatViewTextDateTime(outcomingTextTime);
            outcomingTextTime.SetTextColor(ThemeService.Instance.ChatOutcomingDateForegroundColor.ToAndroidColor());

            outcomingTextTime.SetPadding(0, 30, 0, 0);
            var outcomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_message_item_outcoming_image_reactions_view);
            if (outcomingReactionsView != null)
            {
                outcomingReactionsView.SetOutcomingStyle(Accessors, Style);
            }

            var chatMessageOutcomingStatus = holder.ItemView.FindViewById<ImageView>(Resource.Id.chat_message_item_outcoming_image_status);
            if (chatMessageOutcomingStatus != null)
            {
                Glide.With(chatMessageOutcomingStatus).Load(Resource.Drawable.ic_white_sending_loader).Into(chatMessageOutcomingStatus);

                if (!GlobalCache.ColorsCache.TryGet("EltariaRed",  out Color myColorFilter))
                {
                    myColorFilter = new Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltariaRed));
                    GlobalCache.ColorsCache.Add("EltariaRed", myColorFilter);
                }

                chatMessageOutcomingStatus.SetColorFilter(myColorFilter, PorterDuff.Mode.SrcIn);
            }
        }

        /// <summary>
        /// The bubble's background drawable is set first and then tinted, so its shape comes from
        /// the drawable and its color from the theme. The username, duration and both play-button
        /// views are used without null checks.
        /// </summary>
        void ApplyIncomingAudioStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var incomingMessageBubble = holder.ItemView.FindViewById<View>(Resource.Id.chat_message_item_incoming_audio_container);
            if (incomingMessageBubble != null)
            {
                incomingMessageBubble.SetBackgroundResource(Resource.Drawable.bg_outcoming_message);

                // One empty state spec matches every view state, so the list applies a single
                // color whatever the pressed or enabled state is.
                ViewCompat.SetBackgroundTintList(incomingMessageBubble,
                    new ColorStateList(
                        new int[][] {
                            new int[]{}
                        },
                        new int[] {
                            ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor()
                        }));
            }

            var incomingUsername = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_audio_username);
            ThemeHelper.FormatViewText(incomingUsername, TypefaceStyle.Bold, 14f);
            incomingUsername.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

            // The duration label takes the theme's button color.
            holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_audio_duration).SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

           
            // The wrapper and the image button both get a background tint in the button color.
            var playButton = holder.ItemView.FindViewById<FrameLayout>(Resource.Id.chat_message_item_incoming_audio_play_button_wrapper);
            var playButtonImageButton = holder.ItemView.FindViewById<ImageButton>(Resource.Id.chat_message_item_incoming_audio_play_button);
            ViewCompat.SetBackgroundTintList(playButton,
                new ColorStateList(
                    new int[][] {
                            new int[]{}
                    },
                    new int[] {
                            ThemeService.Instance.ButtonsColor.ToAndroidColor()
                    }));
            ViewCompat.SetBackgroundTintList(playButtonImageButton,
                new ColorStateList(
                    new int[][] {
                            new int[]{}
                    },
                    new int[] {
                            ThemeService.Instance.ButtonsColor.ToAndroidColor()
                    }));

            var incomingTextTime = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_incoming_audio_time);
            ThemeHelper.FormatViewTextDateTime(incomingTextTime);
            incomingTextTime.SetTextColor(ThemeService.Instance.ChatIncomingDateForegroundColor.ToAndroidColor());

            // Audio time labels get 10 pixels of top padding, while text and doc labels get 30.
            incomingTextTime.SetPadding(0, 10, 0, 0);

            var incomingAvatar = holder.ItemView.FindViewById<CircleImageView>(Resource.Id.chat_message_item_incoming_audio_user_avatar);
            if (incomingAvatar != null)
            {
                incomingAvatar.LayoutParameters.Width = Style.IncomingAvatarWidth;
                incomingAvatar.LayoutParameters.Height = Style.IncomingAvatarHeight;
            }


            var incomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_message_item_incoming_audio_reactions_view);
            if (incomingReactionsView != null)
            {
                incomingReactionsView.SetIncomingStyle(Accessors, Style);
            }
        }

        /// <summary>
        /// Styles the outgoing audio bubble the same way as the incoming one, but with the outgoing
        /// background color. The duration and play-button tints use ButtonsTextColor.
        /// </summary>
        void ApplyOutcomingAudioStyle(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            if (Style == null)
            {
                return;
            }

            if (Accessors == null)
            {
                Accessors = new MessageDefaultElementAccessors();
            }

            var outcomingMessageBubble = holder.ItemView.FindViewById<View>(Resource.Id.chat_message_item_outcoming_audio_container);
            if (outcomingMessageBubble != null)
            {
                outcomingMessageBubble.SetBackgroundResource(Resource.Drawable.bg_outcoming_message);

                ViewCompat.SetBackgroundTintList(outcomingMessageBubble,
                    new ColorStateList(
                        new int[][] {
                            new int[]{}
                        },
                        new int[] {
                            ThemeService.Instance.ChatOutcomingMessageBackgroundColor.ToAndroidColor()
                        }));
            }

            holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_outcoming_audio_duration).SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            var playButton = holder.ItemView.FindViewById<FrameLayout>(Resource.Id.chat_message_item_outcoming_audio_play_button_wrapper);
            var playButtonImageButton = holder.ItemView.FindViewById<ImageButton>(Resource.Id.chat_message_item_outcoming_audio_play_button);
            ViewCompat.SetBackgroundTintList(playButton,
                new ColorStateList(
                    new int[][] {
                            new int[]{}
                    },
                    new int[] {
                        ThemeService.Instance.ButtonsTextColor.ToAndroidColor()
                    }));

            // The button's drawable is tinted directly with ButtonsColor, and then the view's
            // background tint list is set to ButtonsTextColor.
            playButtonImageButton.Background.SetTint(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            ViewCompat.SetBackgroundTintList(playButtonImageButton,
                new ColorStateList(
                    new int[][] {
                            new int[]{}
                    },
                    new int[] {
                            ThemeService.Instance.ButtonsTextColor.ToAndroidColor()
                    }));

            var outcomingTextTime = holder.ItemView.FindViewById<TextView>(Resource.Id.chat_message_item_outcoming_audio_time);
            ThemeHelper.FormatViewTextDateTime(outcomingTextTime);
            // The outgoing audio time uses the incoming date color.
            outcomingTextTime.SetTextColor(ThemeService.Instance.ChatIncomingDateForegroundColor.ToAndroidColor());

            outcomingTextTime.SetPadding(0, 10, 0, 0);

            var outcomingReactionsView = holder.ItemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_message_item_outcoming_audio_reactions_view);
            if (outcomingReactionsView != null)
            {
                outcomingReactionsView.SetOutcomingStyle(Accessors, Style);
            }

            var chatMessageOutcomingStatus = holder.ItemView.FindViewById<ImageView>(Resource.Id.chat_message_item_outcoming_audio_status);
            if (chatMessageOutcomingStatus != null)
            {
                // Loads and tints the status icon in the same way as the outgoing image style.
                GlideHelper.WithCurrentFragmentOrDefaultContext(chatMessageOutcomingStatus.Context).Load(Resource.Drawable.ic_white_sending_loader).Into(chatMessageOutcomingStatus);

                if (!GlobalCache.ColorsCache.TryGet("EltariaRed",  out Color myColorFilter))
                {
                    myColorFilter = new Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltariaRed));
                    GlobalCache.ColorsCache.Add("EltariaRed", myColorFilter);
                }

                chatMessageOutcomingStatus.SetColorFilter(myColorFilter, PorterDuff.Mode.SrcIn);
            }
        }

        /// <summary>
        /// Only makes detected links clickable. Link detection itself comes from the AutoLinkMask
        /// set by the callers.
        /// </summary>
        void ConfigureLinksBehavior(TextView text)
        {
            text.LinksClickable = true;
        }

        /// <summary>
        /// Called by the constructor and on Reset or a replaced group. Each call returns a new
        /// list, so anything holding the old Messages list stops seeing changes. A null source
        /// gives an empty list.
        /// </summary>
        List<BaseMessageItem> BuildFlatList()
        {
            var rebuilt = new List<BaseMessageItem>();
            foreach (var section in _source.Safe())
            {
                rebuilt.AddRange(section.Items.Select(m => new MessageItem(m)));
                rebuilt.Add(new HeaderMessageItem(section));
            }
            return rebuilt;
        }

        /// <summary>
        /// Turns source changes into edits of the flat list plus matching notify calls. Group
        /// events are mapped to flat positions here, while message events use the event's indices
        /// directly as flat positions. Any exception is logged, the remaining steps of that event
        /// are skipped, and nothing is rethrown.
        /// </summary>
        void MessagesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // Only single-item adds are handled; an Add carrying several items changes
                        // nothing.
                        if (e.NewItems.Count == 1)
                        {
                            var newItem = e.NewItems[0];
                            if (newItem is IMessageGroup newGroup)
                            {
                                // A non-zero index appends the group at the end. With 5 entries,
                                // groupCount is 4, so a two-message group lands at 5 and 6 and its
                                // header at 7, and the notify call is (5, 3).
                                if (e.NewStartingIndex != 0)
                                {
                                    var groupCount = Messages.Safe().Count - 1;
                                    var msgPosition = groupCount;

                                    var groupMessages = newGroup.Items.Select(m => new MessageItem(m)).ToList();

                                    foreach (var item in groupMessages)
                                    {
                                        msgPosition++;
                                        Messages.Safe().Insert(msgPosition, item);
                                    }

                                    msgPosition++;
                                    Messages.Safe().Insert(msgPosition, new HeaderMessageItem(newGroup));

                                    NotifyItemRangeInserted(groupCount + 1, groupMessages.Count + 1);
                                }
                                else
                                {
                                    Messages.Safe().Insert(0, new HeaderMessageItem(newGroup));

                                    var groupMessages = newGroup.Items.Select(i => new MessageItem(i)).ToList();

                                    foreach (var item in groupMessages)
                                    {
                                        Messages.Safe().Insert(0, item);
                                    }

                                    NotifyItemRangeInserted(0, groupMessages.Count + 1);

                                    EltariaMvxMessenger.Instance.Publish(
                                        new ScrollToBottomMessage(this), false);
                                }
                            }
                            else if (newItem is IMessage newMessage)
                            {
                                
                                // int.MaxValue means the message joins the last group. The last
                                // flat entry is cast to HeaderMessageItem, and the message goes in
                                // just before it only when its CreatedAt date matches that group's
                                // Date.
                                if (e.NewStartingIndex == int.MaxValue)
                                {
                                    var groupHeader = (HeaderMessageItem)Messages.Safe().LastOrDefault();
                                    var groupHeaderIndex = Messages.Safe().IndexOf(groupHeader);
                                    //with device rotation requests comes with same message multiple times and it breaks time labels, so we perform this check
                                    if (((ChatDialogGroupedMessagesViewModel)groupHeader.MessageGroup).Date.Date == newMessage.CreatedAt.Date)
                                    {
                                        Messages.Remove(groupHeader);
                                        Messages.Add(new MessageItem(newMessage));
                                        Messages.Add(groupHeader);

                                        // With the header at 4, the new message now sits at 4 and
                                        // the header at 5, so 4 is reported as changed and 5 as
                                        // inserted.
                                        NotifyItemChanged(groupHeaderIndex);
                                        NotifyItemInserted(groupHeaderIndex + 1);
                                    }
                                }
                                else
                                {
                                    // The event index is used as the flat position as it is.
                                    Messages.Insert(e.NewStartingIndex, new MessageItem(newMessage));
                                    NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                                }

                                // Runs after either branch, including when the date check skipped
                                // the insertion. Only messages from the current user trigger the
                                // scroll.
                                if (newMessage.User.Id == EltariaApp.Instance.CurrentUserProfile.User.Id)
                                {
                                    EltariaMvxMessenger.Instance.Publish(
                                        new ScrollToBottomMessage(this), false);
                                }
                            }
                        }
                        break;

                    case NotifyCollectionChangedAction.Move:
                        // Item i of the batch is reported as moved from OldStartingIndex+i to
                        // NewStartingIndex+i. A two-item move from 3 to 7 gives 3 to 7, then 4 to
                        // 8.
                        for (int i = 0; i < e.NewItems.Count; ++i)
                        {
                            int oldPosition = e.OldStartingIndex + i;
                            int newPosition = e.NewStartingIndex + i;

                            NotifyItemMoved(oldPosition, newPosition);
                        }
                        break;

                    // Replaced messages are swapped in at their flat position. A replaced group
                    // rebuilds the flat list from the source.
                    case NotifyCollectionChangedAction.Replace:
                        var startIndex = e.NewStartingIndex;
                        // One group among the new items is enough to force a full rebuild.
                        if (e.NewItems.OfType<IMessageGroup>().Any())
                        {
                            Messages = BuildFlatList();
                            NotifyDataSetChanged();
                            break;
                        }
                        for (int i = 0; i < e.NewItems.Count; ++i)
                        {
                            if (e.NewItems[i] is IMessage replacedMessage)
                            {
                                // Items that are not messages are skipped but still counted in the
                                // range. Replacing two messages from index 4 rewrites entries 4
                                // and 5 and reports (4, 2).
                                Messages[startIndex + i] = new MessageItem(replacedMessage);
                            }
                        }
                        NotifyItemRangeChanged(startIndex, e.NewItems.Count);
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        // Only single-item removals are handled.
                        if (e.OldItems.Count == 1)
                        {
                            var oldItem = e.OldItems[0];
                            if (oldItem is IMessageGroup removedGroup)
                            {
                                // Removing a group drops its messages and its header. The flat
                                // range runs from just after the previous header to this group's
                                // header.
                                var headerIndex = Messages.FindIndex(m => m is HeaderMessageItem h && h.MessageGroup == removedGroup);
                                // For A1, A2, header A, B1, header B, removing B gives a
                                // headerIndex of 4, and the last header before it is at 2, so the
                                // removal starts at 3 and drops 2 entries. A group with no header
                                // in the list gives a headerIndex of -1, a start of 0 and a count
                                // of 0, so nothing is removed.
                                var groupStart = Messages.Take(headerIndex).ToList().FindLastIndex(m => m is HeaderMessageItem) + 1;
                                Messages.RemoveRange(groupStart, headerIndex - groupStart + 1);
                                NotifyItemRangeRemoved(groupStart, headerIndex - groupStart + 1);
                            }
                            else if (oldItem is IMessage)
                            {
                                // The event's old index is taken as the flat position of the
                                // removed message.
                                Messages.RemoveAt(e.OldStartingIndex);
                                NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                            }
                        }
                        break;

                    // Reset rebuilds Messages from the source and redraws.
                    case NotifyCollectionChangedAction.Reset:
                        Messages = BuildFlatList();
                        NotifyDataSetChanged();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logging is the only reaction to a failure; the adapter keeps running.
                AppLogger.Instance.TrackException(ex);
            }
        }

        #region StickyHeaderInterface Methods

        /// <summary>
        /// The argument is used only for the negative check. After that, the search starts from the
        /// last visible row. Because a group's header follows its messages, the first header at or
        /// after that row belongs to the group shown there. With A1, A2, header A, B1, header B and
        /// row 3 visible, the result is 4. It returns 0 when the list is empty or no header
        /// follows.
        /// </summary>
        public int GetHeaderPositionForItem(int itemPosition)
        {
            if (itemPosition < 0)
            {
                return 0;
            }

            if (!Messages.Safe().Any())
            {
                return 0;
            }

            itemPosition = ((AndroidX.RecyclerView.Widget.LinearLayoutManager)_recyclerView.GetLayoutManager()).FindLastVisibleItemPosition();

            if (itemPosition > Messages.Safe().Count() - 1)
            {
                return 0;
            }

            // The list is copied before GetRange, and the search covers the range from the start
            // row to the end.
            var headerItem = Messages.Safe().ToList().GetRange(itemPosition, Messages.Safe().Count() - itemPosition).FirstOrDefault(m => m is HeaderMessageItem);
            if (headerItem != null)
            {
                return Messages.Safe().GetPosition(headerItem);
            }

            return 0;
        }

        public int GetHeaderLayout(int headerPosition)
        {
            // Every header shares one layout, whatever its position.
            return Style.HeaderTemplateId;
        }

        /// <summary>
        /// Writes the group's Key into the sticky header's label. Positions past the end and
        /// non-header entries are ignored. Accessors is read without a null check, so it has to be
        /// set by then.
        /// </summary>
        public void BindHeaderData(View header, int headerPosition)
        {
            if (headerPosition > Messages.Safe().Count - 1)
            {
                return;
            }

            var headerItem = Messages.ElementAt(headerPosition) as HeaderMessageItem;
            if (headerItem != null)
            {
                header.FindViewById<TextView>(Accessors.HeaderLabelId).Text = headerItem.MessageGroup.Key;
            }
        }

        public bool IsHeader(int itemPosition)
        {
            // Out-of-range positions, negative ones included, report false instead of throwing.
            if (itemPosition < 0 || itemPosition > Messages.Safe().Count() - 1)
            {
                return false;
            }

            if (Messages.ElementAt(itemPosition) is HeaderMessageItem)
            {
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// The predicate receives the flat entries, MessageItem and HeaderMessageItem, not the
        /// underlying messages. It reports -1 and false when nothing matches.
        /// </summary>
        public bool TryGetItemPosition(Func<object, bool> predicate, out int position)
        {
            var item = Messages.Safe().FirstOrDefault(predicate);
            if (item != null)
            {
                position = Messages.GetPosition(item);

                return true;
            }

            position = -1;
            return false;
        }

        /// <summary>
        /// Works like OnDestroyView and also drops the click listener, so holders created later get
        /// none. Holders already made are not changed here.
        /// </summary>
        public void ClearEvents()
        {
            this._clickListener = null;

            if (_source is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= MessagesCollectionChanged;
            }
        }
    }
}
