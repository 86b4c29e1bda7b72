/*
 * Holds a user's name and identifier with a like count.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class PostLikeSdo
    {
        public string Name { get; set; }
        public int NbLike { get; set; }
        public Guid UserId { get; set; }
    }
}
