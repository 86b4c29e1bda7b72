using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels
{
    /// <summary>
    /// Admin detail of a user's post (user-submitted content): the post it is given, and whether that post carries a
    /// link (the screen then shows its open-link button).
    /// </summary>
    public class UscAdminDetailViewModel : BaseViewModel<AdminDetailNavigation>
    {
        private EltariaPostSdo _post;
        private bool _postHasLink;

        public EltariaPostSdo Post
        {
            get => _post;
            set
            {
                SetProperty(ref _post, value);
                PostHasLink = value != null && !value.Url().IsNullOrWhiteSpace();
            }
        }

        public bool PostHasLink
        {
            get => _postHasLink;
            set => SetProperty(ref _postHasLink, value);
        }

        protected override void PrepareImpl(AdminDetailNavigation parameter)
        {
            Post = parameter?.Post;
        }
    }
}
