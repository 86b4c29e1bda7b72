/*
 * Two display flags for a grid post's content, both false until set.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost
{
    public class GridPostContentOptionsSdo
    {
        public GridPostContentOptionsSdo()
        {
        }

        public bool IsHiddenTitle { get; set; }

        public bool HideButton { get; set; }
    }
}
