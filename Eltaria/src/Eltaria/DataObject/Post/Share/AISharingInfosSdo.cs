/*
 * Records an optional AI popin session and whether generated content was used. Anonymize does
 * nothing.
 */
using System;

namespace Eltaria.DataObject.Post.Share
{
    public class AISharingInfosSdo
    {
        public Guid? SessionPopinId { get; set; }

        public bool GeneratedContentHasBeenUsed { get; set; }

        public void Anonymize() {}
    }
}
