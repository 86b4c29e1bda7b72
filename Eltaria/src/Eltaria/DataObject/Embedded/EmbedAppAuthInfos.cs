/*
 * Describes an embedded app's credentials, which companies may use it, and its creation and edit
 * audit fields. HaveAccessToComponent checks whether any given company is authorised, and
 * GetDeviceName maps the embedding platform to a device name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Embedded
{
    public class EmbedAppAuthInfos
    {
        public Guid Id { get; set; }
        public string ShortId { get; set; }
        public SocialNetworkNameSdo EmbedderApp { get; set; }
        public string Environment { get; set; }
        public string Secret { get; set; }
        public string Public { get; set; }
        public bool PasswordIsNeeded { get; set; }
        /// <summary>
        /// Keys are the authorised company ids; HaveAccessToComponent reads only the keys.
        /// </summary>
        public Dictionary<Guid, string> AuthorizedCompaniesId { get; set; }
        public string NetworkPermalink { get; set; }
        public List<string> AuthorizedCompaniesDomains { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime CreatedAt { get; set; }
        public Guid CreatorId { get; set; }
        public DateTime LastEditedAt { get; set; }
        public Guid LastEditorId { get; set; }
        public bool IsRemoved { get; set; }

        public bool HaveAccessToComponent(List<Guid> companyIds)
        {
            // Copies the dictionary keys into a list, then returns true as soon as one key is
            // found in companyIds; an empty dictionary or an empty companyIds gives false. Both
            // must be non-null.
            var authorizedCompaniesIds = new List<Guid>();
            foreach (var company in AuthorizedCompaniesId)
            {
                authorizedCompaniesIds.Add(company.Key);
            }
            return authorizedCompaniesIds.Any(companyIds.Contains);
        }

        public DeviceName GetDeviceName()
        {
            // Only salesforce and sharepoint have dedicated device names; every other embedder
            // falls back to App.
            switch (EmbedderApp)
            {
                case SocialNetworkNameSdo.salesforce:
                    return DeviceName.SalesForce;
                case SocialNetworkNameSdo.sharepoint:
                    return DeviceName.SharePoint;
                default:
                    return DeviceName.App;
            }
        }
    }
}
