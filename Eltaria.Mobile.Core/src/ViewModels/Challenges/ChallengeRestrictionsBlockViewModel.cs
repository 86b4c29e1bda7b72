/*
 * Presents a titled block of challenge restrictions. It copies the block's title and type, and
 * converts its restrictions into restriction view models for every block type except Group, whose
 * list starts empty. The copy is made once in the constructor, and each property raises change
 * notification when it is set later.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class ChallengeRestrictionsBlockViewModel : MvxNotifyPropertyChanged
    {
        #region Variables

        private ChallengeRestrictionsBlockType _type;
        private string _title;
        private IEnumerable<ChallengeRestrictionViewModel> _restrictions;

        #endregion

        #region Constructors

        public ChallengeRestrictionsBlockViewModel(ChallengeRestrictionsBlockSdo restriction)
        {
            Title = restriction.Title;
            Type = restriction.Type;

            // Group blocks skip the conversion and get an empty ObservableCollection, so
            // restrictions on a Group data object are not carried into this view model. Any other
            // block type maps each restriction through ToViewModels.
            if (restriction.Type != ChallengeRestrictionsBlockType.Group)
            {
                Restrictions = restriction.Restrictions.ToViewModels();
            }
            else
            {
                Restrictions = new ObservableCollection<ChallengeRestrictionViewModel>();
            }
        }

        #endregion

        #region Properties

        public ChallengeRestrictionsBlockType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public IEnumerable<ChallengeRestrictionViewModel> Restrictions 
        {
            get => _restrictions;
            set => SetProperty(ref _restrictions, value);
        }

        #endregion
    }
}
