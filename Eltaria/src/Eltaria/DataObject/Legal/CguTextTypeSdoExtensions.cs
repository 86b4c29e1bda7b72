/*
 * Extension methods that derive three things from a CguTextTypeSdo value: its admin label key,
 * which policy types it applies to, and which editor the admin uses.
 */
using Eltaria.DataObject.EnumObjects;
using System;

namespace Eltaria.DataObject.Legal
{
    public static class CguTextTypeSdoExtensions
    {
        public static string LabelTradKey(this CguTextTypeSdo cguTextType)
        {
            // Built from the enum member name, e.g. FooterText gives
            // ADMIN_POLICY_TEXT_LABEL_FOOTERTEXT, so renaming a member changes its key.
            return "ADMIN_POLICY_TEXT_LABEL_" + cguTextType.ToString().ToUpperInvariant();
        }

        public static bool CanBeUsed(this CguTextTypeSdo cguTextType, CguTypeSdo type)
        {
            if (cguTextType == CguTextTypeSdo.PrivacyMyAccountGdprIntroHtml)
                return type == CguTypeSdo.PrivacyPolicy;
            return true;
        }

        public static string AdminEditorType(this CguTextTypeSdo cguTextType)
        {
            if (cguTextType == CguTextTypeSdo.PrivacyMyAccountGdprIntroHtml)
                return "Html";
            return "Text";
        }
    }
}
