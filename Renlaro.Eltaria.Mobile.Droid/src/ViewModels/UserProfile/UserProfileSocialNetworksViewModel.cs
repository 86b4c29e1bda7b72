/*
 * Backs the social networks tab of the user profile by exposing the parent profile view model for
 * the view to bind to. Prepare stores the Navigation bundle, and Initialize copies its parent into
 * the Parent property. Setting Parent raises a change notification, so bindings that go through it
 * refresh once Initialize runs.
 */
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.DataAccess;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Translate;
using Renlaro.Eltaria.Mobile.Droid.Services;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Account;
using Eltaria.Mobile.Core.ViewModels.Details;
using Eltaria.Mobile.Core.ViewModels.Translate;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.UserProfile
{
    public class UserProfileSocialNetworksViewModel: MvxViewModel<UserProfileSocialNetworksViewModel.Navigation>
    {
        private UserProfileViewModel _parent;

        public Navigation Nav { get; set; }

        #region Methods
        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }
        
        /// <summary>
        /// Has to follow Prepare, because Nav is read here. Nothing else is loaded, since the tab's
        /// data comes through Parent.
        /// </summary>
        public override Task Initialize()
        {
            Parent = Nav.Parent;
            
            return Task.CompletedTask;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the same instance is assigned
        /// again.
        /// </summary>
        public UserProfileViewModel Parent
        {
            get => _parent;
            set
            {
                _parent = value;
                RaisePropertyChanged(() => Parent);
            }
        }
        
        #endregion
        
        /// <summary>
        /// Bundle passed to Prepare, holding just the parent profile view model.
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
