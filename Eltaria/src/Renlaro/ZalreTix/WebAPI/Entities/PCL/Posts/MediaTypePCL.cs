/*
 * Media kinds a post can carry, each pinned to an explicit value from 0 to 16, so reordering
 * members keeps their numbers.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    public enum MediaTypePCL
    {
        image = 0,
        music = 1,
        pdf = 2,
        text = 3,
        video = 4,
        doc = 5,
        zip = 6,
        unknown = 7,
        tobedetermined = 8,
        xls = 9,
        ppt = 10,
        folder = 11,
        sharepointFolder = 12,
        googleDriveFolder = 13,
        Link = 14,
        Source = 15,
        Xml = 16
    }
}
