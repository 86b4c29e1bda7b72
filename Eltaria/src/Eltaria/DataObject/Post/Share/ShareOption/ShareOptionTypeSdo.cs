/*
 * Share option kinds with explicit values 0 to 3, so moving members keeps their numbers; each
 * Description repeats its member name.
 */
using System.ComponentModel;

namespace Eltaria.DataObject.Post.Share.ShareOption
{
    public enum ShareOptionTypeSdo
    {
        [Description("TileData")]
        TileData = 0,

        [Description("UrlData")]
        UrlData = 1,

        [Description("ShareOneContent")]
        ShareOneContent = 2,

        [Description("ShareMultipleMedias")]
        ShareMultipleMedias = 3
    }
}
