/*
 * Holds a publication date, an optional end date and whether users are notified.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class PostPublicationInfosSdo
    {
        public bool NotifyUsers { get; set; }

        public DateTime PublicationDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
