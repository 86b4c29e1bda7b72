/*
 * For each kind of Microsoft 365 entity an external search can target, gives the Microsoft Graph
 * permission scopes it needs, a default field-mapping template, the content type of its results,
 * and whether it is flagged as coming soon. Each method switches on the entity. Guarded `when`
 * cases group Site and List together, and ChatMessage and Message together. Unknown values throw
 * in GetLinkedScopes and GetContentType but give an empty mapping in GetDefaultMapping.
 */
using System;
using System.Linq;

namespace Eltaria.DataObject.ExternalSearch
{
    public static class ExternalSearchO365EntityExtension
    {
        public static string[] GetLinkedScopes(this ExternalSearchO365EntitySdo externalSearchO365EntitySdo)
        {
            // Site and List share one scope set through the guarded case below. List and Site have
            // no case of their own, so its position among the cases does not change the result.
            var sdos = new[] { ExternalSearchO365EntitySdo.Site, ExternalSearchO365EntitySdo.List };
            switch (externalSearchO365EntitySdo)
            {
                case ExternalSearchO365EntitySdo.ChatMessage:
                    return new[] { "Chat.Read", "ChannelMessage.Read.All" };
                case ExternalSearchO365EntitySdo.Message:
                    return new[] { "Mail.Read" };
                case ExternalSearchO365EntitySdo.Event:
                    return new[] { "Calendars.Read" };
                case ExternalSearchO365EntitySdo.Drive:
                    return new[] { "Files.Read.All", "Sites.Read.All" };
                case var _ when sdos.Contains(externalSearchO365EntitySdo):
                    return new[] { "Sites.Read.All" };
                case ExternalSearchO365EntitySdo.People:
                    return new[] { "People.Read.All" };
                default:
                    throw new ArgumentOutOfRangeException(nameof(externalSearchO365EntitySdo));
            }
        }

        public static string GetDefaultMapping(this ExternalSearchO365EntitySdo externalSearchO365EntitySdo)
        {
            // Each template has seven comma-separated slots of {{...}} placeholders, and an empty
            // slot leaves that position unmapped. The slots line up across entities: the first is
            // a name or subject, the second is filled only for the drive thumbnail, the fourth is
            // a web link, the fifth is a date, and the last two are filled only with the message
            // sender's name and address.
            string msgMapping = "{{Resource.Subject}},,{{Resource.BodyPreview}},{{Resource.WebLink}},{{Resource.LastModifiedDateTime}},{{Resource.From.EmailAddress.Name}},{{Resource.From.EmailAddress.Address}}";
            string eventMapping = "{{Resource.Subject}},,{{Resource.Body.Content}},{{Resource.WebLink}},{{Resource.CreatedDateTime}},,";
            string driveMapping = "{{Resource.Name}},{{Resource.Thumbnails[0].Small.Url}},{{Summary}},{{Resource.WebUrl}},{{Resource.LastModifiedDateTime}},,";
            string siteMapping = "{{Resource.DisplayName}},,{{Resource.Description}},{{Resource.WebUrl}},{{Resource.LastModifiedDateTime}},,";
            // The third slot joins three fields with " \n ", and "\n" here is a real newline in
            // the string. These placeholders have no Resource. prefix, unlike the other templates.
            string peopleMapping = "{{displayName}},,{{jobTitle}} \n {{userPrincipalName}} \n {{phones}},{{websites}},{{lastModifiedDateTime}},,";

            var msgSdos = new[] { ExternalSearchO365EntitySdo.ChatMessage, ExternalSearchO365EntitySdo.Message };
            var siteSdos = new[] { ExternalSearchO365EntitySdo.List, ExternalSearchO365EntitySdo.Site };
            switch (externalSearchO365EntitySdo)
            {
                case var _ when msgSdos.Contains(externalSearchO365EntitySdo):
                    return msgMapping;
                case ExternalSearchO365EntitySdo.Event:
                    return eventMapping;
                case ExternalSearchO365EntitySdo.Drive:
                    return driveMapping;
                case var _ when siteSdos.Contains(externalSearchO365EntitySdo):
                    return siteMapping;
                case ExternalSearchO365EntitySdo.People:
                    return peopleMapping;
                default:
                    // Entities without a template get an empty string, not an exception.
                    return string.Empty;
            }
        }

        /// <summary>
        /// List and Site share scopes and a mapping, but List results are typed Content while Site
        /// results are typed Link.
        /// </summary>
        public static ExternalSearchContentTypeSdo GetContentType(this ExternalSearchO365EntitySdo externalSearchO365EntitySdo)
        {
            switch (externalSearchO365EntitySdo)
            {
                case ExternalSearchO365EntitySdo.ChatMessage:
                case ExternalSearchO365EntitySdo.Message:
                    return ExternalSearchContentTypeSdo.Message;
                case ExternalSearchO365EntitySdo.Event:
                    return ExternalSearchContentTypeSdo.Calendar;
                case ExternalSearchO365EntitySdo.Drive:
                    return ExternalSearchContentTypeSdo.Document;
                case ExternalSearchO365EntitySdo.Site:
                    return ExternalSearchContentTypeSdo.Link;
                case ExternalSearchO365EntitySdo.People:
                    return ExternalSearchContentTypeSdo.People;
                case ExternalSearchO365EntitySdo.List:
                    return ExternalSearchContentTypeSdo.Content;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// ChatMessage, List and People are flagged as coming soon. Every other value, including
        /// unknown ones, gives false.
        /// </summary>
        public static bool IsComingSoon(this ExternalSearchO365EntitySdo externalSearchO365EntitySdo)
        {
            switch (externalSearchO365EntitySdo)
            {
                case ExternalSearchO365EntitySdo.ChatMessage:
                case ExternalSearchO365EntitySdo.List:
                case ExternalSearchO365EntitySdo.People:
                    return true;
            }

            return false;
        }
    }
}
