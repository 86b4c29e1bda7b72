/*
 * Three text kinds; SignUpText is 0 and the default.
 */
namespace Eltaria.DataObject.Legal
{
    public enum CguTextTypeSdo
    {
        SignUpText,
        FooterText,
        PrivacyMyAccountGdprIntroHtml
    }
}
