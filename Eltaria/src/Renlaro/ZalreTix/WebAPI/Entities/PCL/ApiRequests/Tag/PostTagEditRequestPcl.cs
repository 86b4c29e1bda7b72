/*
 * Wraps the post tag being edited, in its admin data object form.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Tag
{
    using Eltaria.DataObject.Tag;

    public class PostTagEditRequestPcl
    {
        public PostTagAdminSdo Tag { get; set; }
    }
}
