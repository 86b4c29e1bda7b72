/*
 * Builds a challenge's rules tab from the parent challenge detail: goals, general restriction
 * blocks, and separate group and mobile restriction blocks shown under an audience section.
 * Prepare stores the navigation parameter, and Initialize, which runs after it, splits the
 * detail's restrictions by type and converts them into view models. Setters also raise the derived
 * ShouldDisplay flags that depend on them, so visibility bindings follow the data. Question and
 * label texts come from embedded challenge resources.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using c = Eltaria.Mobile.EmbeddedResources.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges
{
    public class ChallengeRulesViewModel : MvxViewModel<ChallengeRulesViewModel.Navigation>
    {
        public Navigation Nav { get; set; }

        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            // General blocks are all restrictions minus every group block and every mobile block.
            // For example, [A, Group, B, Mobile] leaves [A, B]. Except also drops duplicate
            // entries, keeping the first of each.
            RestrictionBlocks = new ObservableCollection<ChallengeRestrictionsBlockViewModel>(Nav.Parent
                .ChallengeDetail.Restrictions.Safe().Except(Nav.Parent.ChallengeDetail.Restrictions.Safe()
                .OfType<ChallengeGroupRestrictionsBlockSdo>()).Except(Nav.Parent.ChallengeDetail.Restrictions
                .Safe().OfType<ChallengeMobileRestrictionsBlockSdo>()).ToViewModels()
                );

            // Goals are bound as the detail's own sequence, unconverted.
            Goals = Nav.Parent.ChallengeDetail.Goals;

            // Only the first group block is shown. Any further group blocks appear nowhere, since
            // the general list above has already excluded them.
            var groupRestrictionBlock = Nav.Parent
                .ChallengeDetail.Restrictions.Safe().OfType<ChallengeGroupRestrictionsBlockSdo>().FirstOrDefault();

            // Without a group block the property is left unset, so
            // ShouldDisplayGroupRestrictionBlock stays false.
            if (groupRestrictionBlock != null)
            {
                GroupRestrictionBlock = groupRestrictionBlock.ToViewModel();
            }

            var mobileRestrictionBlock = Nav.Parent
                .ChallengeDetail.Restrictions.Safe().OfType<ChallengeMobileRestrictionsBlockSdo>().FirstOrDefault();

            // Same as the group case: only the first mobile block is used, and having none leaves
            // ShouldDisplayMobileRestrictionBlock false.
            if (mobileRestrictionBlock != null)
            {
                MobileRestrictionBlock = mobileRestrictionBlock.ToViewModel();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Gives the same result as ShouldDisplayContentLabel; both are true only when at least one
        /// general block remains.
        /// </summary>
        public bool ShouldDisplayRestrictions => RestrictionBlocks.Safe().Any();

        #region Fields

        private ObservableCollection<ChallengeRestrictionsBlockViewModel> _restrictionBlocks;
        private ChallengeRestrictionsBlockViewModel _groupRestrictionBlock;
        private ChallengeRestrictionsBlockViewModel _mobileRestrictionBlock;
        private IEnumerable<ChallengeGoalSdo> _goals;

        #endregion

        #region Properties

        public ObservableCollection<ChallengeRestrictionsBlockViewModel> RestrictionBlocks
        {
            get
            {
                return _restrictionBlocks;
            }
            set
            {
                _restrictionBlocks = value;
                RaisePropertyChanged(() => RestrictionBlocks);
                // Both flags are computed from RestrictionBlocks, so they are raised here so that
                // bindings re-read them.
                RaisePropertyChanged(() => ShouldDisplayContentLabel);
                RaisePropertyChanged(() => ShouldDisplayRestrictions);
            }
        }

        public ChallengeRestrictionsBlockViewModel GroupRestrictionBlock
        {
            get
            {
                return _groupRestrictionBlock;
            }
            set
            {
                _groupRestrictionBlock = value;
                RaisePropertyChanged(() => GroupRestrictionBlock);
                RaisePropertyChanged(() => ShouldDisplayGroupRestrictionBlock);
                // The audience flag depends on both the group and the mobile block, so this setter
                // and the mobile one each raise it.
                RaisePropertyChanged(() => ShouldDisplayAudienceRestrictionBlock);
            }
        }

        public ChallengeRestrictionsBlockViewModel MobileRestrictionBlock
        {
            get
            {
                return _mobileRestrictionBlock;
            }
            set
            {
                _mobileRestrictionBlock = value;
                RaisePropertyChanged(() => MobileRestrictionBlock);
                RaisePropertyChanged(() => ShouldDisplayMobileRestrictionBlock);
                RaisePropertyChanged(() => ShouldDisplayAudienceRestrictionBlock);
            }
        }

        public IEnumerable<ChallengeGoalSdo> Goals
        {
            get
            {
                return _goals;
            }
            set
            {
                _goals = value;
                RaisePropertyChanged(() => Goals);
            }
        }

        public bool ShouldDisplayContentLabel => RestrictionBlocks.Safe().Any();

        public bool ShouldDisplayGroupRestrictionBlock => GroupRestrictionBlock != null;

        public bool ShouldDisplayMobileRestrictionBlock => MobileRestrictionBlock != null;

        public bool ShouldDisplayAudienceRestrictionBlock => ShouldDisplayGroupRestrictionBlock ||
            ShouldDisplayMobileRestrictionBlock;

        public string TxtGoalsQuestion => c.TxtGoalsQuestion;

        public string TxtRestrictionsQuestion => c.TxtRestrictionsQuestion;

        public string TxtCampaignRestrictionLabel => c.TxtCampaignRestrictionLabel;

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
