/*
 * Fills a challenge's general info tab from the parent challenge detail view model, which is
 * passed in as the navigation parameter. MvvmCross calls Prepare first, which stores that
 * parameter in Nav. It then calls Initialize, which reads Nav, so Initialize depends on Prepare
 * having run. Each copied property notifies bindings when it is set.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using System.Threading.Tasks;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges
{
    public class ChallengeGeneralInfoViewModel : MvxViewModel<ChallengeGeneralInfoViewModel.Navigation>
    {
        public Navigation Nav { get; set; }

        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }

        /// <summary>
        /// Reads Nav.Parent.ChallengeDetail once, so the detail must already be loaded on the
        /// parent. Values that change on the parent afterwards are not pulled in here.
        /// </summary>
        public override Task Initialize()
        {
            Description = Nav.Parent.ChallengeDetail.Description;
            ChallengeState = Nav.Parent.ChallengeDetail.State;
            CountdownViewModel = Nav.Parent.CountdownViewModel;
            return Task.CompletedTask;
        }

        #region Fields

        private string _description;
        private ChallengeStateSdo _challengeState;
        private ChallengeCountdownViewModel _countdownViewModel;

        #endregion
        #region Properties

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                // Raises on every set, even with an unchanged value, unlike SetProperty.
                RaisePropertyChanged(() => Description);
            }
        }

        public ChallengeStateSdo ChallengeState
        {
            get
            {
                return _challengeState;
            }
            set
            {
                _challengeState = value;
                RaisePropertyChanged(() => ChallengeState);
            }
        }

        public ChallengeCountdownViewModel CountdownViewModel
        {
            get
            {
                return _countdownViewModel;
            }
            set
            {
                _countdownViewModel = value;
                RaisePropertyChanged(() => CountdownViewModel);
            }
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
