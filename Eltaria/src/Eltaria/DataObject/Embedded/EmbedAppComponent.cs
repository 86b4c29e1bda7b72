/*
 * Carries an embedded app's settings together with the acting user's id; unlike EmbedAppAuthInfos,
 * authorised companies are a plain list of ids without per-company string values.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Embedded
{
    public class EmbedAppComponent
    {
        public Guid Id { get; set; }
        public string ShortId { get; set; }
        public SocialNetworkNameSdo EmbedderApp { get; set; }
        public string Secret { get; set; }
        public string Public { get; set; }
        public bool PasswordIsNeeded { get; set; }
        public List<Guid> AuthorizedCompaniesId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Guid CurrentUserId { get; set; }
    }
}
