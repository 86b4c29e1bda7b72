/*
 * Picks the row layout for each chat message, using the layout resource id itself as the view
 * type, so GetItemLayoutId just returns it. Incoming and outgoing messages are split by content:
 * image or GIF first, then audio, then file, and otherwise plain text. System messages get their
 * own layout, and any other type falls back to item_chat_bubble_view.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class MvxDialogMessagesTemplateSelector : MvxTemplateSelector<IMessage>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(IMessage item)
        {
            switch (item.Type)
            {
                case ChatDialogMessageType.Incoming:
                    // Order matters here: a message that has both an image and audio gets the
                    // image layout, because the first match returns.
                    if (item.ContainsImage || item.GifViewModel != null)
                    {
                        return Resource.Layout.chat_message_item_incoming_image;
                    }
                    else if (item.ContainsAudio)
                    {
                        return Resource.Layout.chat_message_item_incoming_audio;
                    }
                    else if (item.ContainsFile)
                    {
                        return Resource.Layout.chat_message_item_incoming_doc;
                    }

                    return Resource.Layout.chat_message_item_incoming;

                case ChatDialogMessageType.Outcoming:
                    // Same checks in the same order as incoming messages, but returning the
                    // outcoming layouts.
                    if (item.ContainsImage || item.GifViewModel != null)
                    {
                        return Resource.Layout.chat_message_item_outcoming_image;
                    }
                    else if (item.ContainsAudio)
                    {
                        return Resource.Layout.chat_message_item_outcoming_audio;
                    }
                    else if (item.ContainsFile)
                    {
                        return Resource.Layout.chat_message_item_outcoming_doc;
                    }

                    return Resource.Layout.chat_message_item_outcoming;

                case ChatDialogMessageType.System:
                    return Resource.Layout.chat_message_item_system;

                default:
                    return Resource.Layout.item_chat_bubble_view;
            }
        }
    }
}
