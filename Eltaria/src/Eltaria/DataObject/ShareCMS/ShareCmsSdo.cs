/*
 * A share configuration on the admin side: target media, an optional audience, the endpoint URL,
 * display and consent settings, the HTTP call config and the share params. IsValid needs a
 * non-empty MedId and a valid Config. AddFormNewItem returns a blank item with a fresh Id, a
 * default config and default params for a new form.
 */
using System;

namespace Eltaria.DataObject.ShareCMS
{
    public class ShareCmsSdo
    {
        public ShareCmsSdo()
        {

        }

        public Guid Id { get; set; }
        public Guid MedId { get; set; }
        public string MedShort { get; set; }
        public Guid? AudienceId { get; set; }
        public string AudienceName { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime EditedAt { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public bool IsConsentRequired { get; set; }
        public bool CanEditTexts { get; set; }
        public bool UseViewPostUrl { get; set; }
        public string WebsiteLink { get; set; }
        public ShareCmsConfigSdo Config { get; set; }
        public ShareCmsShareParamsSdo ShareParams { get; set; }

        public bool IsValid()
        {
            // Config is checked only once MedId is set, and a null Config then throws rather than
            // returning false.
            return MedId != Guid.Empty && Config.IsValid();
        }

        public static ShareCmsSdo AddFormNewItem() => new ShareCmsSdo()
        {
            Id = Guid.NewGuid(),
            Config = ShareCmsConfigSdo.AddFormNewItem(),
            ShareParams = ShareCmsShareParamsSdo.AddFormNewItem()
        };

    }
}
