/*
 * Exposes a user's badges to the badges section of the user detail screen. MvvmCross calls Prepare
 * with a Navigation bundle first, then Initialize, which reads that bundle and fills Badges and
 * Parent. Writing Badges also refreshes HasBadges, so views bound to either property update
 * together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.User.DetailPage.Sections;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail
{
    public class UserDetailBadgesViewModel : MvxViewModel<UserDetailBadgesViewModel.Navigation>
    {
        #region Properties
        public Navigation Nav { get; set; }

        public UserDetailViewModel Parent { get; set; }

        private IList<MyBadgeSdo> _badges;
        public IList<MyBadgeSdo> Badges
        {
            get => _badges;
            // HasBadges is computed from Badges and has no setter of its own, so this setter must
            // raise its change notification too.
            set
            {
                _badges = value;
                RaisePropertyChanged(()=> Badges);
                RaisePropertyChanged(() => HasBadges);
            }
        }


        /// <summary>
        /// False both when Badges is null and when it holds no items, so a view can bind its empty
        /// state to this one flag.
        /// </summary>
        public bool HasBadges
        {
            get
            {
                if (Badges != null && Badges.Any())
                    return true;

                return false;
            }
        }
        #endregion

        #region Methods

        public override void Prepare(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            // Depends on Prepare having stored Nav. A missing section yields an empty
            // ObservableCollection rather than null, so Badges is not left null by this step.
            Badges = Nav.SectionListBadges != null ? new System.Collections.ObjectModel.ObservableCollection<MyBadgeSdo>(Nav.SectionListBadges.Items.Safe().ToList()) : new System.Collections.ObjectModel.ObservableCollection<MyBadgeSdo>();

            Parent = Nav.Parent;

            return Task.CompletedTask;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Parameter bundle handed to Prepare. It carries the owning detail view model and the
        /// badge section data.
        /// </summary>
        public class Navigation 
        {
            public Navigation(UserDetailViewModel parent, UserDetailPageSectionListBadgeSdo sectionListBadges)
            {
                Parent = parent;
                SectionListBadges = sectionListBadges;
            }

            public UserDetailViewModel Parent { get; set; }
            public UserDetailPageSectionListBadgeSdo SectionListBadges { get; set; }
        }

        #endregion

    }
}
