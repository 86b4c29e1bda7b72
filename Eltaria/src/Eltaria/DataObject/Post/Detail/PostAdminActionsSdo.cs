/*
 * Flags and an edit URL for the admin actions a viewer may take on a post: edit, two analytics
 * views and copy.
 */
namespace Eltaria.DataObject.Post.Detail
{
    public class PostAdminActionsSdo
    {
        public bool CanEdit { get; set; }
        public string EditUrl { get; set; }
        public bool CanViewAnalytics { get; set; }
        public bool CanViewAnalyticsV1 { get; set; }
        public bool CanCopy { get; set; }
    }
}
