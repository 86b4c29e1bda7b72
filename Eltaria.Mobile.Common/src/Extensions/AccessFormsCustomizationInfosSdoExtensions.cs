using Eltaria.DataObject.AuthAndRegister;

namespace Eltaria.Mobile.Common.Extensions
{
    /// <summary>
    /// Branding of the sign-in pages: empty when there is none, or when it holds no name, logo,
    /// background nor colour, in which case the theme's own colours are used.
    /// </summary>
    public static class AccessFormsCustomizationInfosSdoExtensions
    {
        public static bool IsEmpty(this AccessFormsCustomizationInfosSdo infos)
        {
            return infos == null
                   || (string.IsNullOrWhiteSpace(infos.CompanyName)
                       && string.IsNullOrWhiteSpace(infos.BackgroundUrl)
                       && string.IsNullOrWhiteSpace(infos.LogoUrl)
                       && string.IsNullOrWhiteSpace(infos.PrimaryColor)
                       && string.IsNullOrWhiteSpace(infos.SecondaryColor));
        }
    }
}
