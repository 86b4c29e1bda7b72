/*
 * Holds one culture's newsletter content (title, logo, link texts and sender) and can build a copy
 * with a fresh id, whose logo is copied under an id looked up in the copy request.
 */
using System;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterContentSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string CultureName { get; set; }
        public bool IsDefaultCulture { get; set; }
        public string Title { get; set; }
        public NewsletterSectionMediaSdo Logo { get; set; }
        public string ViewInBrowserText { get; set; }
        public string UnsubscribeLinkText { get; set; }
        public string UnsubscribeText { get; set; }
        public string SenderName { get; set; }
        public string SenderEmail { get; set; }

        /// <summary>
        /// The copy gets a new Id, and the logo's new id is read from req.MediaNewIdDico by the
        /// original logo's Id, so req needs that entry whenever Logo is set.
        /// </summary>
        internal NewsletterContentSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
        {
            return new NewsletterContentSdo
            {
                Id = Guid.NewGuid(),
                CultureName = CultureName,
                IsDefaultCulture = IsDefaultCulture,
                Title = Title,

                Logo = Logo != null ? Logo.DeepCopy(req.MediaNewIdDico[Logo.Id]) : null,
            };
        }
    }
}
