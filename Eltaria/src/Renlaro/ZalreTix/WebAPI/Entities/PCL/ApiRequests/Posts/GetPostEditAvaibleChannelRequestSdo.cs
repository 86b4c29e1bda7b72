/*
 * Selected channel ids, a post type and an optional subtype; the id list starts empty rather than
 * null.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post;
    using System;
    using System.Collections.Generic;

    public class GetPostEditAvaibleChannelRequestSdo
    {
        public List<Guid> SelectedChannelIds { get; set; } = new List<Guid>();
        public PostSocTypeSdo PostSocType { get; set; }
        public PostSocSubtypeSdo? PostSocSubtype { get; set; }
    }
}
