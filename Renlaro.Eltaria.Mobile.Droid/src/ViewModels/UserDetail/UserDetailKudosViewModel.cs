/*
 * Presents the kudos a user has received on the user detail screen. Prepare stores the Navigation
 * bundle, and Initialize assigns its kudos list and parent to bindable properties. HasKudos then
 * tells the view whether any kudos exist.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail
{
    public class UserDetailKudosViewModel : BaseViewModel<UserDetailKudosViewModel.Navigation>
    {
        #region Properties
        public Navigation Nav { get; set; }

        public UserDetailViewModel Parent { get; set; }
        public IList<KudosReceivedViewModel> UserKudos { get; set; }

        public bool HasKudos
        {
            get
            {
                // Both a null list and an empty list count as having no kudos.
                if (UserKudos != null && UserKudos.Any())
                    return true;

                return false;
            }
        }
        #endregion

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }
        
        public override Task Initialize()
        {
            // Takes the same List reference the caller put in Navigation, so any later changes the
            // caller makes to that list show up here.
            UserKudos = Nav.UserKudos;
            Parent = Nav.Parent;

            return Task.CompletedTask;
        }

        #region Constructors
        /// <summary>
        /// Prepare's parameter, holding the parent detail view model and the received-kudos list.
        /// </summary>
        public class Navigation
        {
            public Navigation(UserDetailViewModel parent, List<KudosReceivedViewModel> userKudos)
            {
                Parent = parent;
                UserKudos = userKudos;
            }

            public UserDetailViewModel Parent { get; set; }
            public List<KudosReceivedViewModel> UserKudos { get; set; }
        }
        #endregion
    }
}
