/*
 * Groups a picture URL string, a short string and a nullable media Guid, all optional.
 */
using System;

namespace Eltaria.DataObject.MicrosoftTeams
{
    public class O365PhotoInfos
    {
        public string ProfilePictureUrl { get; set; }

        public Guid? ProfilePictureMediaId { get; set; }

        public string ProfilePictureShort { get; set; }
    }
}
