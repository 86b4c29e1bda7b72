/*
 * Identifier and optional type of an original post.
 */
using System;

namespace Eltaria.DataObject.Post.Suggest
{
    public class OriginalPostInfosSdo
    {
        public Guid CopId { get; set; }
        public PostSocTypeSdo? PostSocType { get; set; }
    }
}
