using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// A post that links outside the app, read in the app's web view: the page at the post's link
    /// (Url), titled with the post's title or, without one, its text.
    /// </summary>
    public class PostUrlViewModel : BaseViewModel<PostUrlViewModel.Navigation>
    {
        private EltariaPostSdo _thePost;
        private string _url;

        public EltariaPostSdo ThePost
        {
            get => _thePost;
            set
            {
                SetProperty(ref _thePost, value);
                Url = value?.Url();
            }
        }

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            ThePost = parameter?.Post;
        }

        public class Navigation
        {
            public Navigation(EltariaPostSdo post)
            {
                Post = post;
            }

            public EltariaPostSdo Post { get; set; }
        }
    }
}
