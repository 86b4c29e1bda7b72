/*
 * A chooser entry for one social network: its availability, connection state and name. A click
 * calls the parent chooser if it is a UgcChooserViewModel and otherwise closes the parent. It then
 * opens the publish view for a connected network, or sends the user to the network-editing screen.
 * Facebook in the company's 2018 share mode is a special case: "connected" means a Facebook
 * company-page entry exists, not the flag passed in.
 */
using Eltaria.DataObject.Extensions;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.UserPublishing;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    public class UgcChooserNetworkViewModel : BaseViewModel, IUgcChooserViewModel
    {
        private SocialNetworkNameSdo _socialNetwork;
        private bool _isAvailable;
        private bool _isConnected;
        private string _name;
        /// <summary>
        /// The view model that shows this entry. It is set once in the constructor and is told of
        /// the selection or closed on click.
        /// </summary>
        private readonly MvxViewModel _parent;

            public ICommand ClickCommand
            {
                // Each read builds a new MvxAsyncCommand around DoClick.
                get { return new MvxAsyncCommand(DoClick); }
            }

            /// <summary>
            /// Derived from SocialNetwork with its first letter upper-cased. The SocialNetwork
            /// setter therefore also raises DisplayName.
            /// </summary>
            public string DisplayName => SocialNetwork.ToString().ToFirstLetterUpperCase();

            public SocialNetworkNameSdo SocialNetwork
            {
                get { return _socialNetwork; }
                private set
                {
                    _socialNetwork = value;
                    RaisePropertyChanged(() => SocialNetwork);
                    RaisePropertyChanged(() => DisplayName);
                }
            }

            public bool IsAvailable
            {
                get { return _isAvailable; }
                private set
                {
                    _isAvailable = value;
                    RaisePropertyChanged(() => IsAvailable);
                }
            }

            public bool IsConnected
            {
                get { return _isConnected; }
                private set
                {
                    _isConnected = value;
                    RaisePropertyChanged(() => IsConnected);
                }
            }

            public string Name
            {
                get { return _name; }
                private set
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }

            public UgcChooserNetworkViewModel(MvxViewModel parent, SocialNetworkNameSdo socialNetwork,
                bool isAvailable, bool isConnected, string name)
            {
                _parent = parent;

                SocialNetwork = socialNetwork;
                IsAvailable = isAvailable;

                // In Facebook 2018 share mode, the isConnected argument is ignored. Only the
                // presence of the "facebook" key counts, even if its page list is empty.
                if (SocialNetwork == SocialNetworkNameSdo.facebook &&
                    EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018)
                {
                    IsConnected = EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(SocialNetworkNameSdo.facebook.ToLowerString(), out var _);
                }
                else
                {
                    IsConnected = isConnected;
                }
                Name = name;
            }

            private async Task DoClick()
            {

                // This checks the extension IsConnected() on the network value, not the
                // IsConnected property set in the constructor. The two can differ in Facebook 2018
                // share mode.
                if (SocialNetwork.IsConnected())
                {
                    // Send acceptation to parent
                    if(_parent is UgcChooserViewModel chooser)
                        await chooser.NetworkSelected();
                    else
                        await NavigationService.Instance.Close(_parent);

                    await UserPublishingDetailService.Instance.ShowPublishView(SocialNetwork);
                }
                else
                {
                    // Explains why the user is sent to the network editor: Facebook counts as
                    // connected only through company pages. The toast is sent before the
                    // navigation below.
                    if (SocialNetwork == SocialNetworkNameSdo.facebook && EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 && !EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(SocialNetworkNameSdo.facebook.ToLowerString(), out var _))
                    {
                        ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error,
                        EmbeddedResources.UserPublishing.TxtNoCompanyPage);
                    }


                    // The parent closes before the network-editing screen opens, so going back
                    // from that screen skips the chooser.
                    await NavigationService.Instance.Close(_parent);

                    await NavigationService.Instance.Navigate<NewUserProfileEditNetworksViewModel>();
                }
            }
    }
}
