/*
 * Supplies the last published posts to the posts section of the user detail screen. Prepare stores
 * the Navigation bundle, and Initialize pulls the section's items into a list and records the
 * parent view model. HasPosts lets the view switch between the list and an empty state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User.DetailPage.Sections;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail
{
    public class UserDetailUscsViewModel : BaseViewModel<UserDetailUscsViewModel.Navigation>
    {
        #region Properties

        public Navigation Nav { get; set; }

        public UserDetailViewModel Parent { get; set; }
        
        public IList<EltariaPostSdo> UserSuggestedContents { get; set; }
        
        public bool HasPosts
        {
            get
            {
                    // True only when the list exists and contains at least one post.
                    if (UserSuggestedContents != null && UserSuggestedContents.Any())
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
            // When either the section or its Items is null, the null-conditional chain leaves
            // UserSuggestedContents null rather than empty.
            UserSuggestedContents= Nav.UserSuggestedContents?.Items?.Safe().ToList();
            Parent = Nav.Parent;

            return Task.CompletedTask;
        }

        #region Constructors

        /// <summary>
        /// Bundle given to Prepare, holding the parent detail view model and the
        /// last-published-items section.
        /// </summary>
        public class Navigation
            {
                public Navigation(UserDetailViewModel parent, UserDetailPageSectionListLastPublishedUgcsSdo userSuggestedContents)
                {
                    Parent = parent;
                    UserSuggestedContents = userSuggestedContents;
                }

                public UserDetailViewModel Parent { get; set; }
                public UserDetailPageSectionListLastPublishedUgcsSdo UserSuggestedContents { get; set; }
            }

        #endregion
    }
}
