/*
 * Item view model for one social network connection, holding the owning
 * NewUserProfileEditNetworksViewModel, the connection record, and the network name derived from
 * it.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;

namespace Eltaria.Mobile.Core.ViewModels.User
{
    public class SocialNetworkConnectionViewModel : MvxViewModel
    {
        private NewUserProfileEditNetworksViewModel _parent;
        private SocialNetworkConnectionSdo _connection;
        private SocialNetworkNameSdo _socialNetwork;

        /// <summary>
        /// connection must be non-null because its SocialNetworkName is read here; assigning
        /// Connection later does not refresh SocialNetwork.
        /// </summary>
        public SocialNetworkConnectionViewModel(SocialNetworkConnectionSdo connection, NewUserProfileEditNetworksViewModel parent)
        {
            Parent = parent;
            Connection = connection;
            SocialNetwork = connection.SocialNetworkName.ToSocialNetworkNameSdo();
        }

        public NewUserProfileEditNetworksViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        public SocialNetworkConnectionSdo Connection
        {
            get => _connection;
            set => SetProperty(ref _connection, value);
        }

        /// <summary>
        /// A null Connection makes the comparison null != false, which is true, so the network
        /// display name is shown; it is also shown when UserLogin.IsNullOrEmpty() is true,
        /// otherwise the login.
        /// </summary>
        public string ConnectionDisplayName => Connection?.UserLogin.IsNullOrEmpty() != false
            ? SocialNetwork.GetDisplayName()
            : Connection.UserLogin;

        public SocialNetworkNameSdo SocialNetwork
        {
            get => _socialNetwork;
            set => SetProperty(ref _socialNetwork, value);
        }
    }
}
