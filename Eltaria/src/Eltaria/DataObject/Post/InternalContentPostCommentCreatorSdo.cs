/*
 * Identifies a comment author by Guid and display name. The image URL property is marked obsolete
 * in favour of a URL built from Id.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class InternalContentPostCommentCreatorSdo
    {
        [Obsolete("Use Id and cdn endpoint to www /profile/{usr_id}/picture. For Instance (projet) : https://projet-cdn.app.example/app/profile/5f46e88b-c3d8-4b44-bc98-37dddcf782b6/picture")]
        public string ProfileImageUrl { get; set; }

        public string DisplayName { get; set; }

        public Guid Id { get; set; }
    }
}
