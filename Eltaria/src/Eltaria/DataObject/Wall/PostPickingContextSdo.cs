/*
 * Base context telling where picked posts came from. SelectFor maps an origin to its concrete
 * subclass type, returning NewsletterPostPickingContextSdo for newsletter and throwing for every
 * other origin.
 */
using System;

namespace Eltaria.DataObject.Wall
{
    public class PostPickingContextSdo
    {
        public PickingOriginSdo PostPickingOrigin { get; set; }
        public string Label { get; set; }

        public static Type SelectFor(PickingOriginSdo type)
        {
            if (type == PickingOriginSdo.newsletter)
            {
                return typeof(NewsletterPostPickingContextSdo);
            }
            throw new Exception("Section type not found");
        }
    }
}
