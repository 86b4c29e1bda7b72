using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    /// <summary>
    /// A channel chosen on the publish screen, shown as a removable row. Its remove button hands the
    /// row back to the parent's RemoveSelectedChannelCommand.
    /// </summary>
    public class SelectedChannelViewModel : MvxViewModel
    {
        public SelectedChannelViewModel(ChannelSdo channel, AdminContentPublishViewModel parentViewModel)
        {
            Channel = channel;
            ParentViewModel = parentViewModel;
        }

        public ChannelSdo Channel { get; }

        public AdminContentPublishViewModel ParentViewModel { get; }

        public string Name => Channel?.Name;
    }
}
