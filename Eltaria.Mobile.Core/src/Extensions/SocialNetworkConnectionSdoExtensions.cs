/*
 * Maps social network connection data objects to view models. Each view model keeps a reference to
 * the profile network-editing view model passed in as its parent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class SocialNetworkConnectionSdoExtensions
    {
        public static IList<SocialNetworkConnectionViewModel> ToViewModels(
            this IEnumerable<SocialNetworkConnectionSdo> connections,
            NewUserProfileEditNetworksViewModel parent)
        {
            // The sequence passes through Safe() before mapping. Each element then becomes one
            // view model through ToViewModel, in input order, with the same parent for all.
            var viewModels = connections.Safe().Select<SocialNetworkConnectionSdo, SocialNetworkConnectionViewModel>(sc => sc.ToViewModel(parent)).ToList();
            // The result is returned as an ObservableCollection typed as IList, so a bound view is
            // notified of later adds and removes made on it.
            return new ObservableCollection<SocialNetworkConnectionViewModel>(viewModels);
        }

        /// <summary>
        /// Every connection view model gets the parent given to the list method.
        /// </summary>
        public static SocialNetworkConnectionViewModel ToViewModel(
            this SocialNetworkConnectionSdo connection,
            NewUserProfileEditNetworksViewModel parent)
        {
            return new SocialNetworkConnectionViewModel(connection, parent);
        }

    }
}
