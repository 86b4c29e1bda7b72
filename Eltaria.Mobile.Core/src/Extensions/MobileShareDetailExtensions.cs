/*
 * Builds a share preview from either the URL data or the tile data of a mobile share detail. The
 * two methods copy the same four fields, description, image, title and caption, and return null
 * when the chosen source reports IsEmpty.
 */
using Eltaria.DataObject.Post.Share;
using Eltaria.Mobile.Common.Models.Share;

namespace Eltaria.Mobile.Core.Extensions;

public static class MobileShareDetailExtensions
{
    public static PostSharePreview GetPostSharePreviewFromUrl(this MobileShareDetailSdo shareDetails)
    {
        // UrlData must be non-null here, since IsEmpty is read from it directly; an empty value
        // gives null rather than a blank preview.
        if (!shareDetails.UrlData.IsEmpty)
        {
            return new PostSharePreview
            {
                Description = shareDetails.UrlData.Description,
                ImageUrl = shareDetails.UrlData.Image,
                Title = shareDetails.UrlData.Title,
                Caption = shareDetails.UrlData.Caption
            };
        }

        return null;
    }

    public static PostSharePreview GetPostSharePreviewFromTile(this MobileShareDetailSdo shareDetails)
    {
        // Same rule as the URL path, applied to TileData.
        if (!shareDetails.TileData.IsEmpty)
        {
            return new PostSharePreview
            {
                Description = shareDetails.TileData.Description,
                ImageUrl = shareDetails.TileData.Image,
                Title = shareDetails.TileData.Title,
                Caption = shareDetails.TileData.Caption
            };
        }

        return null;
    }
}
