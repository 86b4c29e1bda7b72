/*
 * Texts for the share consent screen: a title, plus a subtitle and a description for both the
 * consent and the no-consent case.
 */
namespace Eltaria.DataObject.ShareCMS
{
    public class FrontShareCmsConsentTextsSdo
    {
        public FrontShareCmsConsentTextsSdo()
        {

        }

        public string Title { get; set; }
        public string SubTitleConsent { get; set; }
        public string Description { get; set; }

        public string SubTitleNoConsent { get; set; }
        public string DescriptionNoConsent { get; set; }
    }
}
