/*
 * Presents one user taking part in a challenge. At construction it copies the parent detail view
 * model's template type and derives whether a points label should show. These values are read
 * once, so later replacement of the parent's ChallengeDetail does not update an existing instance;
 * change notification applies only to later direct sets.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Trainings;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class ChallengeParticipatingUserViewModel : MvxViewModel
    {
        #region Variables

        private ChallengeParticipatingUserSdo _user;
        private ChallengeTemplateSdo _templateType;
        private bool _shouldShowPointsLabel;

        #endregion

        #region Constructors

        /// <summary>
        /// The parent's ChallengeDetail must already be loaded, since both template reads
        /// dereference it; the points label shows only for the Points template.
        /// </summary>
        public ChallengeParticipatingUserViewModel(ChallengeDetailViewModel parent, ChallengeParticipatingUserSdo user)
        {
            User = user;
            TemplateType = parent.ChallengeDetail.TemplateType;
            ShouldShowPointsLabel = parent.ChallengeDetail.TemplateType == ChallengeTemplateSdo.Points;
        }

        #endregion

        #region Properties

        public ChallengeParticipatingUserSdo User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public ChallengeTemplateSdo TemplateType
        {
            get => _templateType;
            set => SetProperty(ref _templateType, value);
        }

        public bool ShouldShowPointsLabel
        {
            get => _shouldShowPointsLabel;
            set => SetProperty(ref _shouldShowPointsLabel, value);
        }

        #endregion
    }
}
