/*
 * Preview request naming a company, a user and a NewsletterConfigSdo.
 */
using System;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterPreviewRequestSdo
    {
        public Guid CopId { get; set; }
        public Guid UserId { get; set; }
        public NewsletterConfigSdo Config { get; set; }
    }
}
