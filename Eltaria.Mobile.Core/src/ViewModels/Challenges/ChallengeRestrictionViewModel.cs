/*
 * Holds the type and title of one challenge restriction for binding. Both are copied from the data
 * object once in the constructor and raise change notification when set later.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class ChallengeRestrictionViewModel : MvxNotifyPropertyChanged
    {
        #region Variables

        private ChallengeRestrictionTypeSdo _type;
        private string _title;

        #endregion

        #region Constructors

        /// <summary>
        /// The restriction argument must not be null, because its Type and Title are read directly
        /// with no guard.
        /// </summary>
        public ChallengeRestrictionViewModel(ChallengeRestrictionSdo restriction)
        {
            Type = restriction.Type;
            Title = restriction.Title;
        }

        #endregion

        #region Properties

        public ChallengeRestrictionTypeSdo Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        #endregion
    }
}
