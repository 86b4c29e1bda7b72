/*
 * Shows the latest post comments on the user detail screen. Prepare stores the Navigation bundle,
 * and Initialize then lifts the comment items and the parent view model out of it. Comments is a
 * plain auto-property that raises no change notification, so views see only the value set during
 * Initialize.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models.Post;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post.Comment;
using Eltaria.DataObject.User.DetailPage.Sections;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Comment;
using Eltaria.Mobile.Core.ViewModels.User;
namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail
{
    public class UserDetailCommentsViewModel : BaseViewModel<UserDetailCommentsViewModel.Navigation>
    {
        #region Properties
        public Navigation Nav { get; set; }

        public UserDetailViewModel Parent { get; set; }
        public IList<PostCommentDetailSdo> Comments { get; set; }

        #endregion

        /// <summary>
        /// Treats a null list and an empty list alike as having no comments.
        /// </summary>
        public bool HasComments
        {
            get
            {
                if (Comments != null && Comments.Any())
                    return true;

                return false;
            }
        }
        
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }
        
        public override Task Initialize()
        {
            // The null-conditional chain leaves Comments null when either the section or its Items
            // is missing, instead of creating an empty list. HasComments covers both cases.
            Comments = Nav.Comments?.Items?.Safe().ToList();
            Parent = Nav.Parent;

            return Task.CompletedTask;
        }

        #region Constructors
        /// <summary>
        /// Parameter bundle for Prepare: the owning detail view model and the last-comments
        /// section.
        /// </summary>
        public class Navigation
        {
            public Navigation(UserDetailViewModel parent, UserDetailPageSectionListLastPostCommentsSdo comments)
            {
                Parent = parent;
                Comments = comments;
            }

            public UserDetailViewModel Parent { get; set; }
            public UserDetailPageSectionListLastPostCommentsSdo Comments { get; set; }
        }

        #endregion
    }
}
