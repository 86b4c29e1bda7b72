using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// The generic post detail of the user's own content, whose menu offers delete or archive as
    /// the post's state allows.
    /// </summary>
    public class EditableGenericPostDetailViewModel : GenericPostDetailViewModel
    {
        /// <summary>
        /// The post's state; none while no post is loaded.
        /// </summary>
        public PostSocStateSdo State => ThePost?.State ?? PostSocStateSdo.none;
    }
}
