/*
 * Summarises an embedded app for a list view; EmbedderDisplayName is derived from EmbedderApp on
 * each read and cannot be set separately.
 */
using System;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Embedded
{
    public class EmbedAppAuthListItem
    {
        public Guid Id { get; set; }
        public string AppId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public SocialNetworkNameSdo EmbedderApp { get; set; }
        public string EmbedderDisplayName => EmbedderApp.GetDisplayName();
        public bool AutoGenPwd { get; set; }
        public int NbAuthorizedOrgs { get; set; }
        public bool IsActive { get; set; }
    }
}
