/*
 * Extends the newsletter configuration with creation and last-update dates. The copying
 * constructor calls base() first, which sets a new Guid and empty lists. The parent's values then
 * replace these, and its Params and lists are shared by reference.
 */
using System;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterMigrationConfigSdo : NewsletterConfigSdo
    {
        public NewsletterMigrationConfigSdo() : base()
        {
        }
        public NewsletterMigrationConfigSdo(NewsletterConfigSdo parent) : base()
        {

            this.Id = parent.Id;
            this.CopId = parent.CopId;
            this.Name = parent.Name;
            this.Params = parent.Params;
            this.SectionList = parent.SectionList;
            this.ContentList = parent.ContentList;
            this.State = parent.State;
            this.LastUpdaterId = parent.LastUpdaterId;

        }
        public DateTime CreationDate { get; set; }
        public DateTime LastUpdateDate { get; set; }
    }
}
