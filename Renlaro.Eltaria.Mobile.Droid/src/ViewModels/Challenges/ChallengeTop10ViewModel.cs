/*
 * Shows a challenge's top-ten dashboard, converting the parent challenge detail's participants
 * into item view models. Tapping a participant opens their profile. Prepare keeps the navigation
 * parameter in Nav, which Initialize then reads. The tap command hands the item to ShowUserDetail,
 * which goes through the shared navigation service.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges
{
    public class ChallengeTop10ViewModel : MvxViewModel<ChallengeTop10ViewModel.Navigation>
    {
        public Navigation Nav { get; set; }

        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            // Unlike the participants tab, rows are wrapped in participating-user view models,
            // built with the parent detail view model passed in.
            Dashboard = Nav.Parent.ChallengeDetail.Dashboard.ToParticipatingUserViewModels(Nav.Parent);
            return Task.CompletedTask;
        }

        #region Fields

        private IEnumerable<ChallengeParticipatingUserViewModel> _dashboard;

        #endregion
        #region Properties

        /// <summary>
        /// The setter raises on every assignment, whether the value changed or not.
        /// </summary>
        public IEnumerable<ChallengeParticipatingUserViewModel> Dashboard
        {
            get
            {
                return _dashboard;
            }
            set
            {
                _dashboard = value;
                RaisePropertyChanged(() => Dashboard);
            }
        }

        #endregion
        #region Commands

        /// <summary>
        /// A new command object is built on each read.
        /// </summary>
        public IMvxAsyncCommand<ChallengeParticipatingUserViewModel> ShowUserDetailCommand
        {
            get
            {
                return new MvxAsyncCommand<ChallengeParticipatingUserViewModel>(ShowUserDetail);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Returns without navigating when the company turns off the user detail page. Otherwise it
        /// opens the profile for the wrapped user's Id.
        /// </summary>
        private async Task ShowUserDetail(ChallengeParticipatingUserViewModel user)
        {
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled)
            {
                return;
            }

            await NavigationService.Instance
            .Navigate<NewUserProfileViewModel, NewUserProfileViewModel.Navigation>(
                new NewUserProfileViewModel.Navigation
                {
                    UserId = user.User.Id,
                });
        }

        #endregion

        public class Navigation
        {
            public Navigation(ChallengeDetailViewModel parent)
            {
                Parent = parent;
            }

            public ChallengeDetailViewModel Parent { get; set; }
        }
    }
}
