/*
 * Holds one published item and, once initialized, looks up the current user's social network
 * connections to show a Facebook picture URL and login name. Initialize hands off to
 * InitializeLogic, which awaits SetNetworkInfos and passes any exception to
 * ManageViewModelException. Post is set from the constructor and is not read by the lookup. The
 * lookup is tied to the view model's CancellationToken.
 */
using Eltaria.DataObject.UserPublishing.List;
using System.Threading.Tasks;
using System.Threading;
using MvvmCross.Base;
using System;
using Eltaria.DataObject.Analytics;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.UserPublishing;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.Portable.Library.Chat;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Renlaro.ZalreTix.WebAPI.Entities.Portable.Library.Authentication;
using Eltaria.Search.Models;
using Eltaria.Mobile.Common.Models;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ToastPreference;
using Eltaria.DataObject.ExternalSearch;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.Tag;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Services._Api;
using Eltaria.Mobile.Core.Services.Account;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.ExternalSearch;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.User;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Utils.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Search.Models.Requests.ExternalSearch;
using Eltaria.Search.Models.Requests.TagSearchEngine;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.UserPublishing
{
    /// <summary>
    /// Shows the current user's linked Facebook identity next to a published item.
    /// </summary>
    public class UserPublishedFacebookPostViewModel : BaseViewModel
    {
        #region fields
        private UserPublishingItemSdo _post;
        private string _userPicture;
        private string _username;
        #endregion
        #region method
        /// <summary>
        /// Returns the InitializeLogic task itself, so whoever awaits Initialize waits for the
        /// whole connection lookup to finish.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }
        #endregion

        #region Properties

        public UserPublishingItemSdo Post { get => _post; set => SetProperty(ref _post, value); }
        public string UserPicture { get => _userPicture; set => SetProperty(ref _userPicture, value); }
        public string Username { get => _username; set => SetProperty(ref _username, value); }

        #endregion

        #region Constructors

        /// <summary>
        /// The item is stored as given, with no null check, and the network lookup does not depend
        /// on it.
        /// </summary>
        public UserPublishedFacebookPostViewModel(UserPublishingItemSdo item)
        {
            Post = item;
        }

        #endregion

        #region Private methods
        private async Task InitializeLogic()
        {
            // This catch sees exceptions thrown anywhere in SetNetworkInfos, including after
            // it first awaits.
            try
            {
                await SetNetworkInfos();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// The awaited connection list passes through Safe() before the search. When no connection
        /// matches, FirstOrDefault yields null and nothing is assigned.
        /// </summary>
        private async Task SetNetworkInfos()
        {
            // Picks the first connection whose name matches "Facebook" ignoring case, for example
            // "facebook" or "FACEBOOK".
            var currentUserNetInfos = (await UserProfileService.Instance.GetUserNetworkConnections(CancellationToken)).Safe().FirstOrDefault(c => string.Equals(c.SocialNetworkName, SocialNetworkNameSdo.facebook.ToString(), StringComparison.OrdinalIgnoreCase));

            // With no Facebook connection, UserPicture and Username keep their previous values.
            if (currentUserNetInfos != null)
            {
                // Both values come from the same matched connection, so the picture and login
                // always describe one account.
                UserPicture = currentUserNetInfos.PictureUrl;
                Username = currentUserNetInfos.UserLogin;
            }
        }

        #endregion
    }
}
