/*
 * Data carriers for sign-in from embedded contexts: the user's identity details, the parameters of
 * an embedded sign-in request, and SharePoint web-part authentication info. SharePointAuthInfosPCL
 * nests SharePointUserInfosPCL and adds the web-part type and a string-to-string parameter map.
 * None of these classes has behaviour; they only hold values set by callers or serializers.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Embedded;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.EmbedApps
{
    public class EmbeddedUserInfosPCL
    {
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ProfileThumbnailUrl { get; set; }
        public string ProviderAccountKey { get; set; }
        public string ProviderName { get; set; }
        public ExternalInfoSdo ExternalInfo { get; set; }
        public string Issuer { get; set; }
        public string WebPartOrigin { get; set; }
        public string RegisterPermalink { get; set; }
    }

    public class EmbedSignInParameters
    {
        public Guid CompanyId { get; set; }
        public string AppId { get; set; }
        public string SignedRequest { get; set; }
        public string Environnement { get; set; }
    }

    public class SharePointAuthInfosPCL
    {
        public SharePointUserInfosPCL UserInfos { get; set; }
        public string WebPartType { get; set; }
        /// <summary>
        /// No initializer, so the map is null unless it is assigned. Keys and values are free-form
        /// strings.
        /// </summary>
        public Dictionary<string, string> WebPartParams { get; set; }
    }

    public class SharePointUserInfosPCL
    {
        public string Account { get; set; }
        public string AccountUrl { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public string Email { get; set; }
    }
}
