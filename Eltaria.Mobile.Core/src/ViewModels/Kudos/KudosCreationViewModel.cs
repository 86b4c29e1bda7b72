/*
 * Drives the screen where the current user gives a chosen kudos to one or more colleagues, with an
 * optional comment, a privacy flag and Bonusly points. PrepareImpl receives the kudos and the
 * user's available points from the navigation parameter. Initialize then seeds the recipient list,
 * the sender's name and picture, and decides whether the points section is enabled. Changing the
 * recipients, or entering points for the first time, runs CheckUserBonusLyAudience, which asks the
 * Bonusly service whether the recipients can receive points and then shows or clears an error
 * label. DoSend posts everything to KudosService and closes the screen on success.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.WebAPI.ApiRequests.Bonusly;
using Eltaria.DataObject.WebAPI.ApiResponses.Bonusly;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Bonusly;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Kudos;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Kudos
{
    public class KudosCreationViewModel : BaseViewModel<KudosCreationViewModel.Navigation>
    {
        private KudosViewModel _currentlySelectedKudos;
        private SocObservableCollection<KudosUserViewModel> _users;
        private string _comment;
        private string _userImage;
        private string _username;
        private bool _isPrivate;
        private bool _isBonuslyPraisedEnabled;
        /// <summary>
        /// Points typed by the user, kept as text; they are parsed only when sending, and empty or
        /// null means zero.
        /// </summary>
        private string _bonuslyPoints;
        /// <summary>
        /// Points the current user still has available, copied from the navigation parameter in
        /// PrepareImpl.
        /// </summary>
        private int _userAmount;
        /// <summary>
        /// Cap shown to the user, the smaller of UserAmount and the kudos's own maximum; it is set
        /// only when Bonusly praise is enabled.
        /// </summary>
        private int _maxBonuslyPointsGiveableByUser;
        private string _bonuslyMaxPointsForKudosTitle;
        private bool _isBonuslyErrorLabelVisible;
        private string _bonuslyErrorLabel;
        private string _bonuslyUserAmount;


        /// <inheritdoc />
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public string TxtKudoBonuslyTitleLabel => WriteContentStrings.TxtBonuslyKudosTitleLabel;

        public IMvxCommand<KudosUserViewModel> RemoveUserCommand => new MvxCommand<KudosUserViewModel>(DoRemoveUser);

        public IMvxAsyncCommand SelectUsersCommand => new MvxAsyncCommand(DoSelectUsers);

        public IMvxAsyncCommand SendCommand => new MvxAsyncCommand(DoSend);

        #region Properties

        /// <summary>
        /// False when Users is null as well as when it is empty.
        /// </summary>
        public bool ShouldDisplayUsersCollection => Users?.Any() ?? false;

        /// <summary>
        /// The add button stays visible while no recipient is chosen, and at all times when the app
        /// is not in single-recipient mode. A null Users does not count as empty here.
        /// </summary>
        public bool ShouldShowAddUserBtn => Users?.Count == 0 || !EltariaApp.Instance.IsKudosSingleRecipientMode;
        
        /// <summary>
        /// Gets or sets the value of the currently selected kudos
        /// </summary>
        public KudosViewModel CurrentlySelectedKudos
        {
            get => _currentlySelectedKudos;
            set => SetProperty(ref _currentlySelectedKudos, value);
        }

        /// <summary>
        /// Gets or sets the value of Users
        /// </summary>
        public SocObservableCollection<KudosUserViewModel> Users
        {
            get => _users;
            set
            {
                // SetProperty only notifies Users itself, so the two derived visibility flags are
                // raised by hand.
                SetProperty(ref _users, value);
                RaisePropertyChanged(() => ShouldDisplayUsersCollection);
                RaisePropertyChanged(() => ShouldShowAddUserBtn);

                try
                {
                    // The audience is rechecked only when recipients exist and points have been
                    // entered; otherwise a stale error from an earlier check is cleared.
                    if (value.Any() && !string.IsNullOrEmpty(BonuslyPoints))
                    {
                        CheckUserBonusLyAudience();
                    }
                    else if (!string.IsNullOrEmpty(BonuslyErrorLabel))
                    {
                        BonuslyErrorLabel = string.Empty;
                        IsBonuslyErrorLabelVisible = false;
                    }
                }
                catch (Exception error)
                {
                    // Exceptions thrown synchronously in this block are logged instead of reaching
                    // the binding that assigned Users.
                    AppLogger.Instance.TrackException(error);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of Comment
        /// </summary>
        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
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
        /// Gets or sets the value of Username
        /// </summary>
        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        /// <summary>
        /// Gets or sets the value of IsPrivate
        /// </summary>
        public bool IsPrivate
        {
            get => _isPrivate;
            set => SetProperty(ref _isPrivate, value);
        }

        /// <summary>
        /// Gets or sets the value of IsBonuslyPraisedEnabled
        /// </summary>
        public bool IsBonuslyPraisedEnabled
        {
            get => _isBonuslyPraisedEnabled;
            set => SetProperty(ref _isBonuslyPraisedEnabled, value);
        }

        /// <summary>
        /// Gets or sets the value of BonuslyPoints
        /// </summary>
        public string BonuslyPoints
        {
            get => _bonuslyPoints;
            set
            {
                // Clearing the field stores the empty string without a new audience check, and the
                // error label is left as it is.
                if (value == string.Empty)
                    SetProperty(ref _bonuslyPoints, value);
                else
                {
                    // The audience check runs only on the move from no points to some points, for
                    // example from empty to "5", not on later edits such as "5" to "50". It runs
                    // before the new value is stored, since it reads only Users and
                    // IsBonuslyPraisedEnabled.
                    if (string.IsNullOrEmpty(_bonuslyPoints) && !string.IsNullOrEmpty(value))
                    {
                        CheckUserBonusLyAudience();
                    }
                    
                    int.TryParse(value, out int amount);
                    SetProperty(ref _bonuslyPoints, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of UserAmount
        /// </summary>
        public int UserAmount
        {
            get => _userAmount;
            set => SetProperty(ref _userAmount, value);
        }

        /// <summary>
        /// Gets or sets the value of MaxBonuslyPointsGiveableByUser
        /// </summary>
        public int MaxBonuslyPointsGiveableByUser
        {
            get => _maxBonuslyPointsGiveableByUser;
            set => SetProperty(ref _maxBonuslyPointsGiveableByUser, value);
        }

        /// <summary>
        /// Gets or sets the value of BonuslyMaxPointsForKudosTitle
        /// </summary>
        public string BonuslyMaxPointsForKudosTitle
        {
            get => _bonuslyMaxPointsForKudosTitle;
            set => SetProperty(ref _bonuslyMaxPointsForKudosTitle, value);
        }

        /// <summary>
        /// Gets or sets the value of IsBonuslyErrorLabelVisible
        /// </summary>
        public bool IsBonuslyErrorLabelVisible
        {
            get => _isBonuslyErrorLabelVisible;
            set => SetProperty(ref _isBonuslyErrorLabelVisible, value);
        }

        /// <summary>
        /// Gets or sets the value of BonuslyErrorLabel
        /// </summary>
        public string BonuslyErrorLabel
        {
            get => _bonuslyErrorLabel;
            set => SetProperty(ref _bonuslyErrorLabel, value);
        }

        /// <summary>
        /// Gets or sets the value of BonuslyUserAmount
        /// </summary>
        public string BonuslyUserAmount
        {
            get => _bonuslyUserAmount;
            set => SetProperty(ref _bonuslyUserAmount, value);
        }

        #endregion

        #region Internals

        private Navigation _nav { get; set; }
        
        /// <inheritdoc />
        protected override void PrepareImpl(Navigation parameter)
        {
            // Stack navigation data to use them later in Initialize method, 
            // as the ctor of this View model is done just after its construction, while 
            // the Intialize() is called when everything is OK
            _nav = parameter;

            // UserAmount must be set here because InitializeLogic reads it to decide whether
            // Bonusly praise is enabled.
            CurrentlySelectedKudos = _nav.SelectedKudos;
            UserAmount = _nav.MaxBonuslyPointsGivableForByUser;
        }
        
        private Task InitializeLogic()
        {
            // A user passed from the previous screen becomes the first recipient. Assigning Users
            // runs its setter, which at this point finds no points entered and so at most clears
            // an existing error.
            if (_nav.PreselectedUser != null)
            {
                Users = new SocObservableCollection<KudosUserViewModel>
                {
                    _nav.PreselectedUser
                };
            }
            else
            {
                Users = new SocObservableCollection<KudosUserViewModel>();
            }

            Username = string.Format(NewsFeed.TxtNewsfeedKudosToUserLabel,
                EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                ":");
            UserImage = ImageCdnService.Instance.GetMyProfileImage();

            // Points can be given only when the user has points left, this kudos allows points and
            // the company enables Bonusly praise. For example, a UserAmount of 0 turns the section
            // off whatever the kudos allows.
            IsBonuslyPraisedEnabled = UserAmount > 0 
                                      && CurrentlySelectedKudos.MaxBonuslyPointsForThisKudos > 0
                                      && EltariaApp.Instance.CurrentCompanyParameters.EnablePraiseBonusly;

            if (IsBonuslyPraisedEnabled)
            {
                BonuslyUserAmount =
                    string.Format(Mobile.EmbeddedResources.Kudos.TxtBonuslyGivablePointsByUserTitle, UserAmount, Mobile.EmbeddedResources.Kudos.TxtPointsTitle);

                // Picks the smaller of the two limits: a kudos maximum of 50 with 30 points
                // available gives 30, while a kudos maximum of 20 gives 20.
                MaxBonuslyPointsGiveableByUser = CurrentlySelectedKudos.MaxBonuslyPointsForThisKudos > UserAmount ? 
                    UserAmount : CurrentlySelectedKudos.MaxBonuslyPointsForThisKudos;
                
                BonuslyMaxPointsForKudosTitle = 
                    string.Format(Mobile.EmbeddedResources.Kudos.TxtBonuslyMaxPointsForKudosTitle, MaxBonuslyPointsGiveableByUser, Mobile.EmbeddedResources.Kudos.TxtPointsTitle);
            }
            
            return Task.CompletedTask;
        }

        private void DoRemoveUser(KudosUserViewModel user)
        {
            // Removing from the same collection instance does not go through the Users setter, so
            // Users and its derived flags are raised explicitly below.
            Users?.Remove(user);
            
            RaisePropertyChanged(() => Users);
            RaisePropertyChanged(() => ShouldDisplayUsersCollection);
            RaisePropertyChanged(() => ShouldShowAddUserBtn);
            
            // Rechecked whether or not points were entered; once the last recipient is removed,
            // the check clears any error label.
            CheckUserBonusLyAudience();
        }
        
        private async Task DoSelectUsers()
        {
            // Opens the recipient picker with the current list and kudos and waits for its result;
            // a null result leaves Users untouched.
            var selectedUsers = await NavigationService.Instance.Navigate<KudosUserSelectionViewModel,KudosUserSelectionViewModel.Navigation, KudosUserSelectionViewModel.Result>(new KudosUserSelectionViewModel.Navigation(Users, CurrentlySelectedKudos));
            
            if(selectedUsers!=null)
                Users = selectedUsers.SelectedUsers;
        }

        private async Task DoSend()
        {
            IsLoading = true;

            // Text equal to the add-comment label is sent as no message at all.
            if (Comment == Mobile.EmbeddedResources.Kudos.TxtAddCommentLabel)
            {
                Comment = null;
            }
            
            try
            {
                // BonuslyPoints goes through int.Parse, so text that is not a whole number throws
                // before the call and ends in the catch below, with nothing sent.
                // MaxPointsBonuslyKudos carries the kudos's own maximum, not the clamped
                // MaxBonuslyPointsGiveableByUser.
                var kudosResponse =  await KudosService.Instance.GiveKudos(CurrentlySelectedKudos.KudosId, new Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos.GiveKudosRequestPcl()
                {
                    IsPrivate = IsPrivate,
                    Message = Comment,
                    UserIds = new System.Collections.Generic.List<Guid>( Users.Select(u =>u.Id)
                        .ToList()),
                    BonuslyPoints = !string.IsNullOrEmpty(BonuslyPoints) ? int.Parse(BonuslyPoints) : 0,
                    MaxPointsBonuslyKudos = CurrentlySelectedKudos.MaxBonuslyPointsForThisKudos
                });

                // Only success closes the screen. On failure the user stays on it, and a warning
                // toast appears only if the server returned a message.
                if (kudosResponse.Success)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, Mobile.EmbeddedResources.Kudos.TxtKudosSentToast);

                    await NavigationService.Instance.Close(this);
                }
                else
                {
                    if(!string.IsNullOrEmpty(kudosResponse.Message))
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, kudosResponse.Message, MvxMsgToast.ToastLength.Long);
                }
            }
            catch (Exception error)
            {
                AppLogger.Instance.TrackException(error);
            }
            finally
            {
                // Runs on every path, so the loading state is switched off after a failure or an
                // exception too.
                IsLoading = false;
            }
        }

        /// <summary>
        /// Leaves the label alone only when Bonusly praise is disabled; in every other case it
        /// either shows the server's error or clears it.
        /// </summary>
        private async Task CheckUserBonusLyAudience()
        {
            if (!IsBonuslyPraisedEnabled)
            {
                return;
            }
            
            if (Users.Any())
            {
                var bonuslyRequest = new UsersBonuslyRequestPcl()
                {
                    UserIds = new System.Collections.Generic.List<Guid>(Users.Select(user => user.Id).ToList()),
                };
            
                var bonuslyResponse = await BonusLyService.Instance.IsUsersInAudience(bonuslyRequest);

                // The error is shown only when the call succeeded, not all recipients are in the
                // audience, the per-user result list is not empty and a message was supplied. A
                // null or failed response falls through to clearing.
                if (bonuslyResponse is {Success: true} && !bonuslyResponse.AreAllUsersInBonuslyAudience 
                    && bonuslyResponse.AreUsersInBonuslyAudience.Any() && !string.IsNullOrEmpty(bonuslyResponse.ErrorMessage))
                {
                    BonuslyErrorLabel = bonuslyResponse.ErrorMessage;
                    IsBonuslyErrorLabelVisible = true;
                    return;
                }
            }

            BonuslyErrorLabel = string.Empty;
            IsBonuslyErrorLabelVisible = false;
        }
        
        

        #endregion

        #region Nested

        /// <summary>
        /// Carries the chosen kudos, an optional recipient to preselect (null for none) and the
        /// points the current user can still give, as built by KudosSelectionViewModel.SelectKudos.
        /// </summary>
        public class Navigation
        {
            public KudosViewModel SelectedKudos { get; set; }
            public KudosUserViewModel PreselectedUser { get; set; }
            public int MaxBonuslyPointsGivableForByUser { get; set; }

            public Navigation(KudosViewModel kudos, KudosUserViewModel preselectedUser, int maxBonuslyPointsGivableForByUser)
            {
                SelectedKudos = kudos;
                PreselectedUser = preselectedUser;
                MaxBonuslyPointsGivableForByUser = maxBonuslyPointsGivableForByUser;
            }
        }

        #endregion
    }
}
