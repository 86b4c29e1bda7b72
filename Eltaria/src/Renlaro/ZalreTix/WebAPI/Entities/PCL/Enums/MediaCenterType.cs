/*
 * Member names are lowercase, so ToString returns them exactly as spelled.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums
{
    public enum MediaCenterType
    {
        video, videoThumbnail, document, article, picture, audio, unknow
    }
}
