/*
 * Holds a tenant's landing page value and the background and text colors of its login button.
 */
namespace Eltaria.DataObject.Tenant{
    public class TenantLandingPageInfosSdo
    {
        public string LandingPage { get; set; }
        public string LoginButtonBackgroundColor { get; set; }
        public string LoginButtonTextColor { get; set; }
    }
}
