/*
 * Maps a policy type and a text type to a translation key. TradKey picks the footer table, the
 * sign-up table or one fixed key, and each table method maps each policy type to its key.
 * Combinations outside the listed cases throw NotImplementedException.
 */
using Eltaria.DataObject.EnumObjects;
using System;

namespace Eltaria.DataObject.Legal
{
    public static class CguTypeSdoExtensions
    {
        /// <summary>
        /// Example: PrivacyPolicy with SignUpText goes to SignUpTradKey and returns
        /// FRONT_COMPANY_PRIVACY_POLICY_SIGN_UP.
        /// </summary>
        public static string TradKey(this CguTypeSdo cguType, CguTextTypeSdo cguTextType)
        {
            switch(cguTextType)
            {
                case CguTextTypeSdo.FooterText:
                    return cguType.FooterTradKey();
                case CguTextTypeSdo.SignUpText:
                    return cguType.SignUpTradKey();
                // This key ignores cguType; CanBeUsed in CguTextTypeSdoExtensions limits this text
                // type to PrivacyPolicy.
                case CguTextTypeSdo.PrivacyMyAccountGdprIntroHtml:
                    return "FRONT_GDPR_PRIVACY_POLICY_HELP";
                default:
                    throw new NotImplementedException();
            }
        }

        public static string FooterTradKey(this CguTypeSdo cguType)
        {
            switch (cguType)
            {
                case CguTypeSdo.UsagePolicy:
                    return "FRONT_COMPANY_USAGE_POLICY_FOOTER";
                case CguTypeSdo.PrivacyPolicy:
                    return "FRONT_COMPANY_PRIVACY_POLICY_FOOTER";
                case CguTypeSdo.PlatformPolicies:
                    // PlatformPolicies keys do not follow the FRONT_COMPANY_ pattern of the other
                    // two types, so they cannot be derived from the enum name.
                    return "FRONT_MYCOMPANY_SUBTITLE_POLICY_ELTARIA";
                default:
                    throw new NotImplementedException();
            }
        }

        public static string SignUpTradKey(this CguTypeSdo cguType)
        {
            switch (cguType)
            {
                case CguTypeSdo.UsagePolicy:
                    return "FRONT_COMPANY_USAGE_POLICY_SIGN_UP";
                case CguTypeSdo.PrivacyPolicy:
                    return "FRONT_COMPANY_PRIVACY_POLICY_SIGN_UP";
                case CguTypeSdo.PlatformPolicies:
                    return "FRONT_ELTARIAUSAGEPOLICY_LINK";
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
