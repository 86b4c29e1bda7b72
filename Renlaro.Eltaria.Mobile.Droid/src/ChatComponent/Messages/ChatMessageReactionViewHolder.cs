/*
 * Shows one reaction icon in a message's reaction list and hands taps on the item to the listener
 * its owner supplies. Bind clears whatever Glide last loaded into the reused image view. It then
 * matches the reaction's type by name against the chat reaction enum. When that type has a
 * drawable, Bind loads it; otherwise the view stays empty.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using System;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.DataObject.Chat;
using ChatDialogMessageReactionViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class ChatMessageReactionViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        /// <summary>
        /// Set only by the view constructor; every tap on the item is forwarded to it unchanged.
        /// </summary>
        private View.IOnClickListener _parentClickListener;

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java object; it sets neither the
        /// listener nor Image.
        /// </summary>
        public ChatMessageReactionViewHolder(IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public ChatMessageReactionViewHolder(Android.Views.View itemView, View.IOnClickListener parentClickListener) : base(itemView)
        {
            _parentClickListener = parentClickListener;
            itemView.SetOnClickListener(this);
            Image = itemView.FindViewById<ImageView>(Resource.Id.chatMessageReactionItemImageView);
        }

        public void Bind(ChatDialogMessageReactionViewModel reaction)
        {
            // Clearing first keeps a reused row from showing the previous reaction's icon when the
            // new type has no icon or while the new one loads.
            Bumptech.Glide.Glide.With(Image).Clear(Image);
            // Core keeps a message's reaction as a post reaction type; the chat icon is the one of the same name.
            int iconId = System.Enum.TryParse(reaction.ReactionType.ToString(), out ChatMessageReactionTypeSdo chatType) ? GetReactionIcon(chatType) : int.MinValue;

            // int.MinValue means "no icon", from a failed parse or GetReactionIcon's default. For
            // example, Laugh parses, maps to the laugh drawable and is loaded, while a name the
            // chat enum lacks leaves the image cleared.
            if (iconId != int.MinValue)
            {
                Bumptech.Glide.Glide.With(Image).Load(iconId).Into(Image);
            }
        }

        public ImageView Image { get; set; }

        /// <summary>
        /// Maps each listed chat reaction type to a drawable id; any other value returns
        /// int.MinValue, the value Bind treats as "no icon".
        /// </summary>
        private int GetReactionIcon(ChatMessageReactionTypeSdo reactionType)
        {
            switch (reactionType)
            {
                case ChatMessageReactionTypeSdo.Love:
                    return Resource.Drawable.fire;

                case ChatMessageReactionTypeSdo.Laugh:
                    return Resource.Drawable.laugh;

                case ChatMessageReactionTypeSdo.ThumbsUp:
                    return Resource.Drawable.thumb_up;

                case ChatMessageReactionTypeSdo.ThumbsDown:
                    return Resource.Drawable.thumb_down;

                case ChatMessageReactionTypeSdo.Interested:
                    return Resource.Drawable.share;

                case ChatMessageReactionTypeSdo.Confused:
                    return Resource.Drawable.question;

                case ChatMessageReactionTypeSdo.NeedMoreInfo:
                    return Resource.Drawable.exclamation;

                default:
                    return int.MinValue;
            }
        }

        /// <summary>
        /// Passes the tapped view on as is, so the parent listener receives the item view, not this
        /// holder.
        /// </summary>
        public void OnClick(View v)
        {
            _parentClickListener.OnClick(v);
        }
    }
}
