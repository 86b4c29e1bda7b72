using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class GridPostSdoExtensions
	{
        /// <summary>
        /// Convert the list of <see cref="GridPostSdo"/> into a list of <see cref="GridPostViewModel"/>
        /// </summary>
        /// <param name="posts">List of <see cref="GridPostSdo"/> used to create the list of <see cref="GridPostViewModel"/></param>
        public static IEnumerable<GridPostViewModel> ToViewModels(this IEnumerable<GridPostSdo> posts)
        {
            // Construction is eager, so every view model exists before the method returns, and
            // input order is kept.
            return posts.Select(ToViewModel).ToList();
        }

        /// <summary>
        /// Convert a <see cref="GridPostSdo"/> into a <see cref="GridPostViewModel"/>
        /// </summary>
        /// <param name="post"><see cref="GridPostSdo"/> used to create the <see cref="GridPostViewModel"/></param>
        public static GridPostViewModel ToViewModel(this GridPostSdo post)
        {
            return new GridPostViewModel(post);
        }
    }
}
