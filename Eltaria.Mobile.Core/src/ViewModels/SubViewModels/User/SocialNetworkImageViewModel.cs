/*
 * Holds one social network image as bindable properties: its URL, the network it came from and how
 * it is displayed. Each setter goes through MvvmCross SetProperty, so bound views are notified
 * when a value changes. The constructor assigns all three values through those setters.
 */
using Eltaria.DataObject.SocialNetwork;


using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.User
{
    public class SocialNetworkImageViewModel : MvxNotifyPropertyChanged
    {
        #region Backing fields
        string _url;
        SocialNetworkNameSdo _sourceNetwork;
        UserImageViewModel.UserImageMode _displayMode;

		#endregion

		public SocialNetworkImageViewModel(string url, SocialNetworkNameSdo sourceNetwork, UserImageViewModel.UserImageMode displayMode)
        {
            Url = url;
            SourceNetwork = sourceNetwork;
            DisplayMode = displayMode;
        }

        #region P
        public string Url { get => _url; set => SetProperty(ref _url, value); }
        public SocialNetworkNameSdo SourceNetwork { get => _sourceNetwork; set => SetProperty(ref _sourceNetwork, value); }
        public UserImageViewModel.UserImageMode DisplayMode { get => _displayMode; set => SetProperty(ref _displayMode, value); }
        #endregion
    }
}
