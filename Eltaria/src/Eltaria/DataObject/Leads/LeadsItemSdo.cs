/*
 * Describes a processed lead. LeadItemSdo pairs the LeadOriginSdo context (site, form, user,
 * organisation, post and visibility) with the stored form values and the lead date.
 * LeadFormInfosSdo holds the form's tracking id, id, classes and action.
 */
using Eltaria.DataObject.EnumObjects;
using System;

namespace Eltaria.DataObject.Leads
{
    public class LeadFormInfosSdo
    {
        public string TrackId { get; set; }

        public string Id { get; set; }//idForm

        public string Classes { get; set; }

        public string Action { get; set; }//actionForm
    }

    public class LeadItemSdo
    {
        // Origin
        public LeadOriginSdo Origin { get; set; }

        // Data issu du formulaire
        public LeadStoredInfosListSdo InfosList { get; set; } = new LeadStoredInfosListSdo();

        // Date du lead
        public DateTime LeadDate { get; set; }

        // Id LeadSdo origin
        public Guid LeadId { get; set; }
    }

    /// <summary>
    /// Only properties; its Guid fields are non-nullable, so unlike the nullable ids in
    /// SelvatixDataSdo they cannot express an absent value.
    /// </summary>
    public class LeadOriginSdo
    {
        public string SiteId { get; set; }

        public string FormId { get; set; }

        public System.Guid UserId { get; set; }

        public System.Guid AgentId { get; set; }

        public string UserDisplayName { get; set; }

        public string UserName { get; set; }

        public string UserImageUrl { get; set; }

        public System.Guid OrgId { get; set; }

        public string OrgName { get; set; }

        public System.Guid PotId { get; set; }


        public string PostUrl { get; set; }

        public string ViewpostUrl { get; set; }

        public string PostNetwork { get; set; }

        public string PostTitle { get; set; }

        public string PostImageUrl { get; set; }

        public string PostType { get; set; }

        public string PostSubType { get; set; }

        public bool IsPostSameCop { get; set; }

        public System.DateTime ActionDate { get; set; }
        public string SocId { get; set; }

        public LeadMemberTypeSdo LeadVisibility { get; set; }
        public string LeadUrl { get; set; }
    }
}
