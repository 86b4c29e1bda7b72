/*
 * Shows the read-only detail of one kudos attribution: who gave it, its name, image and comment,
 * its recipients and whether it is private. The caller passes the attribution through Navigation,
 * PrepareImpl stores it, and Initialize copies its fields into bindable properties in one pass.
 * Tapping a recipient runs ShowUserDetailCommand, which hands that user's id to
 * UserProfileService.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.WebAPI.ApiResponses.Kudos;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Kudos;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Kudos
{
    public class KudosDetailViewModel : BaseViewModel<KudosDetailViewModel.Navigation>
    {
        private bool _isPrivate;
        private KudosAttributionLightSdo _kudos;
        private string _kudosName;
        private string _username;
        private string _userImage;
        private string _contentImageUrl;
        private string _kudosComment;
        private SocObservableCollection<KudosUserViewModel> _users;

        /// <inheritdoc />
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// Accepts a nullable id and forwards it unchanged, including null.
        /// </summary>
        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetailCommand);
        
        #region Properties
        
        /// <summary>
        /// Gets or sets the value of IsPrivate
        /// </summary>
        public bool IsPrivate
        {
            get => _isPrivate;
            set => SetProperty(ref _isPrivate, value);
        }

        /// <summary>
        /// Gets or sets the value of Kudos
        /// </summary>
        public KudosAttributionLightSdo Kudos
        {
            get => _kudos;
            set => SetProperty(ref _kudos, value);
        }

        /// <summary>
        /// Gets or sets the value of KudosName
        /// </summary>
        public string KudosName
        {
            get => _kudosName;
            set => SetProperty(ref _kudosName, value);
        }

        /// <summary>
        /// Gets or sets the value of Username
        /// </summary>
        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        /// <summary>
        /// Gets or sets the value of UserImage
        /// </summary>
        public string UserImage
        {
            get => _userImage;
            set => SetProperty(ref _userImage, value);
        }

        /// <summary>
        /// Gets or sets the value of ContentImageUrl
        /// </summary>
        public string ContentImageUrl
        {
            get => _contentImageUrl;
            set => SetProperty(ref _contentImageUrl, value);
        }

        /// <summary>
        /// Gets or sets the value of KudosComment
        /// </summary>
        public string KudosComment
        {
            get => _kudosComment;
            set => SetProperty(ref _kudosComment, value);
        }

        /// <summary>
        /// Gets or sets the value of Users
        /// </summary>
        public SocObservableCollection<KudosUserViewModel> Users
        {
            get => _users;
            set => SetProperty(ref _users, value);
        }
        #endregion

        #region Internals

        /// <summary>
        /// Null until PrepareImpl runs, so InitializeLogic depends on PrepareImpl having been
        /// called first.
        /// </summary>
        public Navigation Nav { get; set; }
        
        /// <inheritdoc />
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        } 

        private Task InitializeLogic()
        {
            // Any exception while copying is logged and swallowed, so the screen still opens with
            // whichever properties were set before the failure. For example, an exception while
            // building Users leaves IsPrivate at false.
            try
            {
                // Initialize labels
                Username = Nav.Kudos.GetUsersString(Nav.Kudos.GiverFullname, 0);
                KudosName = Nav.Kudos.Name;
                // The giver's profile picture is fetched by id in the small rounded size, while
                // the kudos image below uses the medium size.
                UserImage = ImageCdnService.Instance.GetUserProfileImage(Nav.Kudos.GiverId,
                    MediaSize.SmallRounded);
                
                ContentImageUrl = ImageCdnService.GetMediaUrlFromShortId(Nav.Kudos.MediaShortCode, MediaSize.Medium);
                
                KudosComment = Nav.Kudos.Message;

                // Recipients are converted to view models by an extension method and copied into a
                // new collection.
                Users = new SocObservableCollection<KudosUserViewModel>(Nav.Kudos.Recipients.ToViewModels());

                IsPrivate = Nav.Kudos.IsPrivate;
                
            }
            catch (Exception error)
            {
                AppLogger.Instance.TrackException(error);
            }

            // Everything above runs synchronously, so the method returns an already completed
            // task.
            return Task.CompletedTask;
        }

        private Task DoShowUserDetailCommand(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        #endregion
        
        #region Nested

        /// <summary>
        /// Carries the single attribution to display.
        /// </summary>
        public class Navigation
        {
            public KudosAttributionLightSdo Kudos { get; set; }

            public Navigation(KudosAttributionLightSdo kudos)
            {
                Kudos = kudos;
            }
        }

        #endregion
    }
}
