/*
 * Wraps one focused dashboard of a challenge for display. The constructor stores the dashboard and
 * its parent ChallengeDetailViewModel and uses the parent's challenge template to decide whether
 * points are shown. For the UserFirstN type only, it turns the dashboard's users into per-user
 * view models tied to the parent. Two commands open a user's profile, one taking the raw user data
 * and one taking a user view model.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.UserFocusedDashboards;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Users;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class UserFocusedDashboardViewModel : MvxViewModel
    {
        private ChallengeUserFocusedDashboardSdo _userFocusedDashboard;
        private IEnumerable<ChallengeParticipatingUserViewModel> _users;
        private ChallengeDetailViewModel _parent;
        private bool _shouldShowPointsLabel;

        public IMvxAsyncCommand<ChallengeParticipatingUserSdo> ShowUserDetailCommand =>
            new MvxAsyncCommand<ChallengeParticipatingUserSdo>(DoShowUserDetail);
        public IMvxAsyncCommand<ChallengeParticipatingUserViewModel> ShowUserViewModelDetailCommand =>
            new MvxAsyncCommand<ChallengeParticipatingUserViewModel>(DoShowUserViewModelDetail);


        public ChallengeUserFocusedDashboardSdo UserFocusedDashboard
        {
            get => _userFocusedDashboard;
            set => SetProperty(ref _userFocusedDashboard, value);
        }

        public IEnumerable<ChallengeParticipatingUserViewModel> Users
        {
            get => _users;
            set => SetProperty(ref _users, value);
        }

        public ChallengeDetailViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }
        public bool ShouldShowPointsLabel
        {
            get => _shouldShowPointsLabel;
            set => SetProperty(ref _shouldShowPointsLabel, value);
        }

        /// <summary>
        /// Requires a parent whose ChallengeDetail is set, since both are read here.
        /// </summary>
        public UserFocusedDashboardViewModel(ChallengeDetailViewModel parent, ChallengeUserFocusedDashboardSdo challengeUserFocusedDashboard)
        {
            UserFocusedDashboard = challengeUserFocusedDashboard;
            Parent = parent;


            // Points are labelled only when the parent challenge uses the Points template.
            ShouldShowPointsLabel = parent.ChallengeDetail.TemplateType == ChallengeTemplateSdo.Points;

            // Users is filled only for UserFirstN and stays null for any other type. The cast
            // assumes that type value always comes with the ChallengeUserNthDashboardSdo subtype;
            // otherwise it throws InvalidCastException.
            if (this.UserFocusedDashboard.Type == ChallengeUserFocusedDashboardTypeSdo.UserFirstN)
            {
                var userNthDashboard = (ChallengeUserNthDashboardSdo) challengeUserFocusedDashboard;
                this.Users =
                    ChallengeParticipatingUserSdoExtensions.ToParticipatingUserViewModels(userNthDashboard.Users, parent);
            }
        }
        private Task DoShowUserDetail(ChallengeParticipatingUserSdo user)
        {
            return UserProfileService.Instance.ShowUserProfile(user?.Id);
        }
        /// <summary>
        /// Unwraps the view model to its User before opening the profile, so a null user or a null
        /// User passes a null id.
        /// </summary>
        private Task DoShowUserViewModelDetail(ChallengeParticipatingUserViewModel user)
        {
            return UserProfileService.Instance.ShowUserProfile(user?.User?.Id);
        }
    }
}
