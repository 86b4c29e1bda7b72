/*
 * Describes a link by its type and an optional Guid; Clone returns a new instance that carries the
 * same type and Id.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class PostLinkInfosSdo : ICloneable
    {
        public PostLinkTypeSdo LinkType { get; set; }

        public Guid? Id { get; set; }

        public object Clone()
        {
            return new PostLinkInfosSdo
            {
                Id = this.Id,
                LinkType = this.LinkType
            };
        }
    }
}
