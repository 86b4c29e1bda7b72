/*
 * Logs one media search: user, prompt, parameters, provider and result count; each new instance
 * gets a random Id and the UTC creation time.
 */
using System;
using Eltaria.DataObject.ExternalImage;

namespace Eltaria.DataObject.Media
{
    public class MediaSearchLogSdo
    {
        public Guid OrgId { get; set; }
        public Guid UserId { get; set; }
        public string Prompt { get; set; }
        public int ResultAmount { get; set; }
        public string Parameters { get; set; }
        public ExternalImageProviderSdo Provider { get; set; }
        
        public Guid Id { get; set; } = Guid.NewGuid();
        public DateTime CreationDate { get; set; } = DateTime.UtcNow;
    }
}
