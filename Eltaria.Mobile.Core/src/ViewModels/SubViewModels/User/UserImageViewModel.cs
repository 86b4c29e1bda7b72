using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.Portable.Library.Search;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Linq.Expressions;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.User
{
    /// <summary>
    ///     Represents all the information necessary to generate a view capable of presenting details about a user profile.
    /// </summary>
    public class UserImageViewModel : MvxNotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Holds the mode the view renders; each constructor picks it, and the post constructor may
        /// move it from User to SocialAccount or NetworkDefault.
        /// </summary>
        private UserImageMode _displayMode;
        private string _url;
        private SocialNetworkImageViewModel _socialNetworkImage;
        private string _socialAccountUrl;
        private UserImageVisibility _imageVisibility;
        /// <summary>
        /// When set, this callback replaces all mode-based navigation on click.
        /// </summary>
        private readonly Func<Task> _externalClickAction;

        #endregion

        #region Commands

        /// <summary>
        ///     The asynchronous command to execute when the user clicks on the image field.
        /// </summary>
        public IMvxAsyncCommand ImageClickedCommand => new MvxAsyncCommand(DoImageClicked);

        #endregion

        #region Properties


        /// <summary>
        ///     Defines the display mode ,i.e the type of image to display
        /// </summary>
        public UserImageMode DisplayMode { get => _displayMode; set => SetProperty(ref _displayMode, value); }

        /// <summary>
        ///     defines the image url
        /// </summary>
        public string Url { get => _url; set => SetProperty(ref _url, value); }

        public SocialNetworkImageViewModel SocialNetworkImage { get => _socialNetworkImage; set => SetProperty(ref _socialNetworkImage, value); }

        public string SocialAccountUrl { get => _socialAccountUrl; set => SetProperty(ref _socialAccountUrl, value); }

        public UserImageVisibility ImageVisibility { get => _imageVisibility; set => SetProperty(ref _imageVisibility, value); }

        /// <summary>
        ///     Gets or sets the Eltaria user identifier to which we want the user image view model for.
        /// </summary>
        public Guid UserId { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Shows the signed-in user's own profile picture, taken from the current app profile.
        /// </summary>
        public UserImageViewModel()
        {
            DisplayMode = UserImageMode.User;
            UserId = EltariaApp.Instance.CurrentUserProfile.User.Id;
            Url = ImageCdnService.Instance.GetMyProfileImage();
        }

        /// <summary>
        ///     Initializes a new <see cref="UserImageViewModel"/> instance.
        /// </summary>
        /// <param name="userId">The user identifier to which we want to generate the view model for.</param>
        public UserImageViewModel(Guid userId, bool externalShouldDisplay = true, Func<Task> externalClickAction = null, bool isChatMinimizedDisplay = false)
        {
            _externalClickAction = externalClickAction;

            DisplayMode = UserImageMode.User;
            // The minimized chat display asks for Medium images; every other caller gets Small.
            var mediaSize = isChatMinimizedDisplay ? MediaSize.Medium : MediaSize.Small;
            Url = ImageCdnService.Instance.GetUserProfileImage(userId, mediaSize);

            UserId = userId;

            // Captures the mode at this point; later changes to DisplayMode do not update this
            // object, because the enum is copied by value.
            ImageVisibility = new UserImageVisibility(DisplayMode, externalShouldDisplay);
        }

        public UserImageViewModel(EltariaPostSdo post, bool externalShouldDisplay = true, Func<Task> externalClickAction = null)
        {
            _externalClickAction = externalClickAction;
            // A creator id marks a post shared by a Eltaria user; without one the post is treated
            // as external.
            var isEltariaUserPost = post.PostSocCreatorId.HasValue;
            if (isEltariaUserPost)
            {
                var networkIsInternal = post.SocialNetwork() != SocialNetworkNameSdo.facebook && post.SocialNetwork() != SocialNetworkNameSdo.pinterest;
                var networkIsInternalAndAccountIsTiktok = post.SocialAccountIsUser() && post.SocialNetwork() == SocialNetworkNameSdo.tiktok;
                // Only a TikTok post whose social account is the user reaches this branch, since
                // TikTok already satisfies the first condition.
                if (networkIsInternal && networkIsInternalAndAccountIsTiktok)
                {
                    // The post was shared by a Eltaria user on our social network, we can display specific metadata about the user
                    DisplayMode = UserImageMode.User;
                    Url = ImageCdnService.Instance.GetUserProfileImage(post.PostSocCreatorId, MediaSize.Small);
                    if (post.PostSocCreatorId.HasValue)
                    {
                        UserId = post.PostSocCreatorId.Value;
                    }
                }
                else if (post.AccountProfilePicture.IsNotNullOrWhiteSpace())
                {
                    SocialNetworkImage = new SocialNetworkImageViewModel(post.AccountProfilePicture, post.SocialNetwork(), DisplayMode);
                    // After this branch the mode is SocialAccount, so a click opens
                    // SocialAccountUrl when it is not blank.
                    DisplayMode = UserImageMode.SocialAccount;
                    Url = post.AccountProfilePicture;
                    SocialAccountUrl = post.GetSocialAccountUrl();
                }
                else
                {
                    // Post from Eltaria user but from a social network that we don't have any metadata, we will display the default n
                    // social network icon.
                    DisplayMode = UserImageMode.NetworkDefault;
                }
            }
            else
            {
                // The post is external, we can display metadata about the post, i.e. profile picture, nikname...
                if (post.AccountProfilePicture.IsNotNullOrWhiteSpace())
                {
                    SocialNetworkImage = new SocialNetworkImageViewModel(post.AccountProfilePicture, post.SocialNetwork(), DisplayMode);
                    DisplayMode = UserImageMode.SocialAccount;
                    Url = post.AccountProfilePicture;
                    SocialAccountUrl = post.GetSocialAccountUrl();
                }
                else
                {
                    // Url and SocialAccountUrl stay null here, so a click does nothing unless an
                    // external action was supplied.
                    DisplayMode = UserImageMode.NetworkDefault;
                }
            }
            // Built after every branch so it records the final mode for this post.
            ImageVisibility = new UserImageVisibility(DisplayMode, externalShouldDisplay);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Order matters: an external action wins, then User mode opens the profile, then
        /// SocialAccount opens the web page. NetworkDefault has no click behaviour of its own.
        /// </summary>
        private async Task DoImageClicked()
        {
            try
            {
                if (_externalClickAction != null)
                {
                    await _externalClickAction();
                }
                else if (DisplayMode == UserImageMode.User)
                {
                    // When the company disables user detail pages, only the current user's own
                    // image still opens a profile.
                    if (!EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled && UserId != EltariaApp.Instance.CurrentUserProfile.User.Id)
                    {
                        return;
                    }
                    await UserProfileService.Instance.ShowUserProfile(UserId);
                }
                else if (DisplayMode == UserImageMode.SocialAccount && SocialAccountUrl.IsNotNullOrWhiteSpace())
                {
                    XService.Instance.WebBrowser.ShowWebPage(SocialAccountUrl);
                }

            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the command's task never faults.
                AppLogger.Instance.TrackException(e);
            }
        }

        #endregion

        #region Classes

        /// <summary>
        /// User is 0, so a default or uninitialised value of this enum means User.
        /// </summary>
        public enum UserImageMode
        {
            /// <summary>
            ///     The post was published by a user on another social network, show the profile picture and username of the user on
            ///     the other social network.
            /// </summary>
            SocialAccount = 1,

            /// <summary>
            ///     The post has no associated user, display default image for the social network misc. 
            /// </summary>
            NetworkDefault = 2,

            /// <summary>
            ///     The post was published by a Eltaria user, so we can show his profile picture and link to his profile.
            /// </summary>
            User = 0
        }
        /// <summary>
        /// Pairs the final display mode with the caller's visibility flag so the view can decide
        /// whether to show the image.
        /// </summary>
        public class UserImageVisibility
        {
            public UserImageVisibility(UserImageMode displayMode, bool externalShouldDisplay)
            {
                DisplayMode = displayMode;
                ExternalShouldDisplay = externalShouldDisplay;
            }

            public UserImageMode DisplayMode { get; set; }

            public bool ExternalShouldDisplay { get; set; }
        }

        #endregion
    }
}
