/*
 * Drives the my-account tab of the user profile, where the display language is chosen. Prepare
 * stores the Navigation bundle, and Initialize takes the parent profile view model from it and
 * preselects a language. Selecting a language, whether by the view or by Initialize, runs the
 * parent's ChangeCultureCommand, so the culture change itself happens in the parent.
 */
using System.Linq;
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.DataAccess;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Translate;
using Renlaro.Eltaria.Mobile.Droid.Services;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Language;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Events;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.ViewModels.Account;
using Eltaria.Mobile.Core.ViewModels.Details;
using Eltaria.Mobile.Core.ViewModels.Translate;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.UserProfile
{
    public class UserProfileMyAccountViewModel: MvxViewModel<UserProfileMyAccountViewModel.Navigation>
    {
        private UserProfileViewModel _parent;
        private LanguageSdo _selectedDisplayLanguage;

        public Navigation Nav { get; set; }

        #region Methods
        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }
        
        public override Task Initialize()
        {
            Parent = Nav.Parent;
            
            // Sets the languages based on App default culture.
            var currentLanguage = Parent.DisplayLanguagesList.Safe().FirstOrDefault(l => l.ShortId == Parent.DefaultCulture);

            // Falls back to the entry whose ShortId is "en" when no entry matches the default
            // culture. For example, with DefaultCulture "fr" and a list holding "en" and "de", no
            // entry matches, so "en" is selected.
            if (currentLanguage != null)
            {
                SelectedDisplayLanguage = currentLanguage;
            }
            else
            {
                SelectedDisplayLanguage = Parent.DisplayLanguagesList.Safe().FirstOrDefault(l => l.ShortId == "en");
            }

            return Task.CompletedTask;
        }
        #endregion

        #region Properties

        public UserProfileViewModel Parent
        {
            get => _parent;
            set
            {
                _parent = value;
                RaisePropertyChanged(() => Parent);
            }
        }
        
        /// <summary>
        /// Setting this property does more than store the value. It immediately executes the
        /// parent's ChangeCultureCommand with the selection's ShortId, so even the preselection
        /// made in Initialize issues a culture change. Parent must already be set before the first
        /// assignment.
        /// </summary>
        public LanguageSdo SelectedDisplayLanguage
        {
            get => _selectedDisplayLanguage;
            set
            {
                _selectedDisplayLanguage = value;
                Parent.ChangeCultureCommand.Execute(_selectedDisplayLanguage.ShortId);
                RaisePropertyChanged(() => SelectedDisplayLanguage);
            }
        }

        #endregion
        
        /// <summary>
        /// Prepare's parameter, carrying only the parent profile view model.
        /// </summary>
        public class Navigation
        {
            #region Constructor
            public Navigation(UserProfileViewModel parent)
            {
                Parent = parent;
            }
            #endregion
            
            #region Properties
            public UserProfileViewModel Parent { get; set; }
            #endregion
        }

    }
    
    
}
