/*
 * Wraps same-author post data objects in SameAuthorPostViewModel instances, either one at a time
 * or as an eagerly built list.
 */
using Eltaria.DataObject.Post.Detail;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Eltaria.Mobile.Core.Extensions;

public static class PostSocSameAuthorExtensions
{
    public static IEnumerable<SameAuthorPostViewModel> ToViewModels(this IEnumerable<PostDetailSameAuthorPostSdo> posts)
    {
        // ToList creates every view model at once instead of deferring the mapping.
        return posts.Select(ToViewModel).ToList();
    }
    
    public static SameAuthorPostViewModel ToViewModel(this PostDetailSameAuthorPostSdo post)
    { 
        return new SameAuthorPostViewModel(post);
    }
}
