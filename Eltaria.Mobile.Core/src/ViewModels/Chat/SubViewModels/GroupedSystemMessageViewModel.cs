/*
 * A chat message entry that stands in for several system messages shown as one group. GroupLabel
 * holds the summary text, and IsShowingMessageList says whether the members are expanded.
 */
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Core.Controls.ChatBubble;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class GroupedSystemMessageViewModel : ChatDialogMessageViewModel, IMessage
    {
        public GroupedSystemMessageViewModel()
        {
            // Created in the constructor so items can be added at once. Adding items raises
            // collection changes, while replacing the collection through the setter raises a
            // property change.
            SystemMessages = new MvxObservableCollection<ChatDialogMessageViewModel>();
        }

        private MvxObservableCollection<ChatDialogMessageViewModel> _systemMessages;
        public MvxObservableCollection<ChatDialogMessageViewModel> SystemMessages
        {
            get => _systemMessages;
            set => SetProperty(ref _systemMessages, value);
        }

        private bool _isShowingMessageList;
        public bool IsShowingMessageList
        {
            get => _isShowingMessageList;
            set => SetProperty(ref _isShowingMessageList, value);
        }

        private string _groupLabel;
        public string GroupLabel
        {
            get => _groupLabel;
            set => SetProperty(ref _groupLabel, value);
        }
    }
}
