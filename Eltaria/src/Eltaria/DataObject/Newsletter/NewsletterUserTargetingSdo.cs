/*
 * Pairs a targeting type with a day count, and builds view identifiers from the type's enum member
 * name.
 */
namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterUserTargetingSdo
    {
        public UserTargetingTypeSdo Type { get; set; }
        public int NbDays { get; set; }
    }

    public static class UserTargetingTypeSdoExtensions
    {
        public static string GetClassName(this UserTargetingTypeSdo t)
        {
            // Removes every occurrence of ForLastDays from the member name, then lowercases the
            // result.
            return t.ToString().Replace("ForLastDays", "").ToLowerInvariant();
        }

        public static string GetTradKey(this UserTargetingTypeSdo t)
        {
            // Built on GetClassName, so both translation keys end with the stripped name in
            // uppercase, after their fixed prefixes.
            return "NEWSLETTER_USERTARGETING_TYPE_"+GetClassName(t).ToUpperInvariant();
        }

        public static string GetHelpTradKey(this UserTargetingTypeSdo t)
        {
            return "NEWSLETTER_HELPTXT_USERTARGETING_TYPE_" + GetClassName(t).ToUpperInvariant();
        }
    }
}
