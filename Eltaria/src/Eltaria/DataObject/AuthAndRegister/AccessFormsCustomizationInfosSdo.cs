/*
 * Carries the branding shown on access forms: company name, background and logo URLs, two colors,
 * switches for showing the logo and the name, a theme and an app integrity policy.
 */
using Eltaria.DataObject.Mobile;

namespace Eltaria.DataObject.AuthAndRegister
{
    public class AccessFormsCustomizationInfosSdo
    {
        public string CompanyName { get; set; }
        public string BackgroundUrl { get; set; }
        public string LogoUrl { get; set; }
        public string PrimaryColor { get; set; }
        public string SecondaryColor { get; set; }
        public bool DisplayLogo { get; set; }
        public bool DisplayName { get; set; }
        public AccessFormTheme Theme { get; set; }
        public AppIntegrityPolicy IntegrityPolicy { get; set; }
    }
}
