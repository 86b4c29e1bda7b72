/*
 * A company's stored register text, kept by type, culture and version, together with extension
 * methods that classify text types for the admin editor. They report which type is a boolean
 * setting shared across all cultures, which types need a rich editor, and which types are checkbox
 * labels. AdminRegisterTextSdo exposes these results as read-only flags.
 */
using Eltaria.DataObject.Language;
using System;

namespace Eltaria.DataObject.Register
{
    public class CompanyRegisterTextSdo
    {
        public CompanyRegisterTextSdo()
        {

        }
        public CompanyRegisterTextTypeSdo CompanyRegisterTextType { get; set; }

        public string CultureName { get; set; }

        public string Text { get; set; }
        public bool IsDefault { get; set; }

        public int Version { get; set; }
    }

    public static class CompanyRegisterTextTypeSdoExtensions
    {
        /// <summary>
        /// This and IsBooleanSetting test the same single type, so both return true only for
        /// HideCookiePolicyBarHtml.
        /// </summary>
        public static bool IsSettingGlobalAccrossCultures(this CompanyRegisterTextTypeSdo type)
        {
            return type == CompanyRegisterTextTypeSdo.HideCookiePolicyBarHtml;
        }

        public static bool IsBooleanSetting(this CompanyRegisterTextTypeSdo type)
        {
            return type == CompanyRegisterTextTypeSdo.HideCookiePolicyBarHtml;
        }

        /// <summary>
        /// A type that is not listed in any of these methods gets false from all four.
        /// </summary>
        public static bool IsEditor(this CompanyRegisterTextTypeSdo type)
        {
            return type == CompanyRegisterTextTypeSdo.CookiePolicyBarHtml
                || type == CompanyRegisterTextTypeSdo.NewslettersOptInExplanation;
        }

        public static bool IsCheckBoxItem(this CompanyRegisterTextTypeSdo type)
        {
            return type == CompanyRegisterTextTypeSdo.IsDailyEmailWantedLabel ||
                type == CompanyRegisterTextTypeSdo.IsDailyNewPostsEmailWantedLabel;
        }
    }
}
