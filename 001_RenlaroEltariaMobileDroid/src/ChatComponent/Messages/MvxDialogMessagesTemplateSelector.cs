using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class MvxDialogMessagesTemplateSelector : MvxTemplateSelector<IMessage>
    {
        /// <summary>
        /// The view type chosen below is itself a layout resource id, so it maps straight back to
        /// the layout to inflate.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(IMessage item)
        {
            switch (item.Type)
            {
                case ChatDialogMessageType.Incoming:
                    // A GIF view model selects the image bubble even when ContainsImage is false.
                    // Image is tested before audio and file, so a message flagged for several gets
                    // the first match.
                    if (item.ContainsImage || item.GifViewModel != null)
                    {
                        return Resource.Layout.item_chat_in_image;
                    }
                    else if (item.ContainsAudio)
                    {
                        return Resource.Layout.item_chat_in_audio;
                    }
                    else if (item.ContainsFile)
                    {
                        return Resource.Layout.item_chat_in_file;
                    }

                    return Resource.Layout.item_chat_in_message;

                case ChatDialogMessageType.Outcoming:
                    if (item.ContainsImage || item.GifViewModel != null)
                    {
                        return Resource.Layout.item_chat_out_image;
                    }
                    else if (item.ContainsAudio)
                    {
                        return Resource.Layout.item_chat_out_audio;
                    }
                    else if (item.ContainsFile)
                    {
                        return Resource.Layout.item_chat_out_file;
                    }

                    return Resource.Layout.item_chat_out_message;

                case ChatDialogMessageType.System:
                    return Resource.Layout.item_message_system_centered;

                // Any other message type falls back to the generic bubble layout.
                default:
                    return Resource.Layout.item_chat_bubble_view;
            }
        }
    }
}
