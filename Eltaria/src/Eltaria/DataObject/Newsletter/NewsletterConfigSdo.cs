/*
 * A full newsletter configuration: company, audience rule, parameters, sections and per-culture
 * contents. It can also produce a draft copy of itself. Id defaults to a fresh Guid and the
 * collections to empty instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterConfigSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid CopId { get; set; }
        public Guid? AudienceRuleId { get; set; }
        public string Name { get; set; }
        public NewsletterParametersSdo Params { get; set; } = new NewsletterParametersSdo();
        public List<NewsletterSectionSdo> SectionList { get; set; } = new List<NewsletterSectionSdo>();
        public List<NewsletterContentSdo> ContentList { get; set; } = new List<NewsletterContentSdo>();

        /// <summary>
        /// Copies only within the same CopId; a different target throws NotImplementedException.
        /// Contents and sections are deep-copied through their own DeepCopy with the same request.
        /// Params is shared by reference, so editing the copy's parameters also changes the
        /// source's.
        /// </summary>
        public NewsletterConfigSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
        {
            if(req.TargetCopId != this.CopId)
            {
                throw new NotImplementedException("Des cas à revoir si on change de compagny");
            }
            return new NewsletterConfigSdo()
            {
                Id = req.NewNlId,
                Name = req.NewName,
                CopId = req.TargetCopId,
                Params = this.Params,
                LastUpdaterId = req.AdminId,
                State = NewsletterStateSdo.draft,
                ContentList = this.ContentList.Select(content => content.DeepCopy(req)).ToList(),
                SectionList = this.SectionList.Select(section => section.DeepCopy(req)).ToList(),
                AudienceRuleId = this.AudienceRuleId
            };
        }

        public NewsletterStateSdo State { get; set; }
        public Guid LastUpdaterId { get; set; }

        /// <summary>
        /// These tolerate a null ContentList: HasDefaultCultureName gives false, DefaultCultureName
        /// gives null and ContentCultures gives an empty list.
        /// </summary>
        public bool HasDefaultCultureName => ContentList?.Any(cl => cl.IsDefaultCulture) ?? false;
        public string DefaultCultureName => ContentList?.FirstOrDefault(cl => cl.IsDefaultCulture)?.CultureName;
        public List<string> ContentCultures => ContentList?.Select(cl => cl.CultureName)?.ToList() ?? new List<string>();

    }
}
