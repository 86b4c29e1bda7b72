/*
 * Lists a challenge's participants, taking the dashboard from the parent challenge detail handed
 * over at navigation. Prepare stores that parameter in Nav before Initialize reads it. Tapping a
 * participant goes through ShowUserDetailCommand to ShowUserDetail, which asks the shared
 * navigation service for the profile screen.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges
{
    public class ChallengeParticipantsViewModel : MvxViewModel<ChallengeParticipantsViewModel.Navigation>
    {
        public Navigation Nav { get; set; }

        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            // The parent's dashboard sequence is bound as it is, with no conversion into item view
            // models.
            Dashboard = Nav.Parent.ChallengeDetail.Dashboard;
            return Task.CompletedTask;
        }

        #region Fields

        private IEnumerable<ChallengeParticipatingUserSdo> _dashboard;

        #endregion


        #region Properties

        public IEnumerable<ChallengeParticipatingUserSdo> Dashboard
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
        /// Each read builds a new command instance around ShowUserDetail.
        /// </summary>
        public IMvxAsyncCommand<ChallengeParticipatingUserSdo> ShowUserDetailCommand
        {
            get
            {
                return new MvxAsyncCommand<ChallengeParticipatingUserSdo>(ShowUserDetail);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Does nothing when the current company disables the user detail page. Otherwise it
        /// navigates to the profile, keyed only by the participant's Id.
        /// </summary>
        private async Task ShowUserDetail(ChallengeParticipatingUserSdo user)
        {
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled)
            {
                return;
            }

            await NavigationService.Instance
            .Navigate<NewUserProfileViewModel, NewUserProfileViewModel.Navigation>(
                new NewUserProfileViewModel.Navigation
                {
                    UserId = user.Id,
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
