/*
 * Backs the general tab of the user detail screen with the bio section and the social accounts
 * section. Prepare keeps the Navigation bundle, and Initialize copies the bio, the social accounts
 * and the parent from it into properties the view binds to. These properties raise no change
 * notifications, so their values are the ones in place after Initialize.
 */
using System.Linq;
using Eltaria.DataObject.User.DetailPage.Sections;
using Eltaria.Mobile.Core.ViewModels.User;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail
{
    public class UserDetailGeneralViewModel : BaseViewModel<UserDetailGeneralViewModel.Navigation>
    {
        #region Properties
        public Navigation Nav { get; set; }

        public UserDetailViewModel Parent { get; set; }
        public UserDetailPageSectionListSocialAccountsSdo SectionSocialAccounts { get; set; }

        public UserDetailPageSectionBioSdo SectionBio { get; set; }

        /// <summary>
        /// False when the section is null, when its Items is null, or when Items is empty. The
        /// null-conditional operator stops at the first missing link, so a null section does not
        /// throw.
        /// </summary>
        public bool HasSocialNetworks
        {
            get
            {
                if (SectionSocialAccounts?.Items == null || !SectionSocialAccounts.Items.Any())
                    return false;

                return true;
            }
        }
        #endregion
        
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }
        
        /// <summary>
        /// Must run after Prepare, because it reads Nav. Both sections are assigned as given, so
        /// either can be null.
        /// </summary>
        public override Task Initialize()
        {
            SectionBio= Nav.SectionBio;
            SectionSocialAccounts = Nav.SectionSocialAccounts;
            Parent = Nav.Parent;

            return Task.CompletedTask;
        }
        #region Constructor
        /// <summary>
        /// Bundle passed to Prepare, holding the parent view model plus the bio and social accounts
        /// sections for this tab.
        /// </summary>
        public class Navigation 
        {
            public Navigation(UserDetailViewModel parent, UserDetailPageSectionBioSdo sectionBio, UserDetailPageSectionListSocialAccountsSdo sectionSocialAccounts)
            {
                Parent = parent;
                SectionBio = sectionBio;
                SectionSocialAccounts = sectionSocialAccounts;
            }

            #region Properties

            public UserDetailViewModel Parent { get; set; }

            public UserDetailPageSectionBioSdo SectionBio { get; set; }
            public UserDetailPageSectionListSocialAccountsSdo SectionSocialAccounts { get; set; }

            #endregion
        }

        #endregion
    }
}
