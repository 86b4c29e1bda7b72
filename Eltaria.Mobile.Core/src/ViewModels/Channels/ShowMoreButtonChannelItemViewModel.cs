/*
 * List item that stands in for channels not yet loaded. It carries no channel data, only a label
 * showing how many more channels exist.
 */
using Eltaria.Mobile.Common.Models.Channels;
using Eltaria.Mobile.Core.ViewModels.Channels.Models;

namespace Eltaria.Mobile.Core.ViewModels.Channels
{
    public class ShowMoreButtonChannelItemViewModel : BaseChannelItemViewModel
    {
        #region properties
        string _showMoreChannelsLabel;
        public string ShowMoreChannelsLabel
        {
            get { return _showMoreChannelsLabel; }
            set { SetProperty(ref _showMoreChannelsLabel, value); }
        }
        #endregion//-----------------------
        #region Constructors
        public ShowMoreButtonChannelItemViewModel(int hiddenChannelsNumber) : base(ChannelItemViewModelType.ShowMoreButton)
        {
            // With 5 hidden channels the label reads "+5".
            ShowMoreChannelsLabel = $"+{hiddenChannelsNumber}";
        }
        #endregion//-----------------------
    }
}
