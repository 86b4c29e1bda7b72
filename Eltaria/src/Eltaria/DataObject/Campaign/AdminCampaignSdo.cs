/*
 * Represents a campaign as edited in the admin view. It holds the owner organization, the
 * information, criteria, history and state parts, per-culture content, the type, and optional
 * mail, Yammer post and custom notification settings. A new instance gets a fresh Id, while
 * CreatorId starts as Guid.Empty until it is set.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Campaign
{
    public class AdminCampaignSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid OrganizationId { get; set; }
        public Guid CreatorId { get; set; } = Guid.Empty;
        public AdminCampaignInformations Informations { get; set; }
        public AdminCampaignCriteria Criterias { get; set; }
        public AdminCampaignHistorics Historics { get; set; }
        public AdminCampaignStateSdo State { get; set; }
        public List<AdminCampaignContentSdo> CampaignContent { get; set; }
        public Guid TypeId { get; set; }
        public string Type { get; set; }
        public bool IsMailWanted { get; set; }
        public string MailContent { get; set; }
        public int NbAction { get; set; }
        public string YammerContent { get; set; }
        public long? YammerGroupId { get; set; }
        public bool IsCustomNotificationWanted { get; set; }
    }
}
