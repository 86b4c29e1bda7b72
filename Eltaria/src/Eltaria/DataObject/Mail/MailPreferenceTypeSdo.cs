namespace Eltaria.DataObject.Mail
{
    /// <summary>
    /// Mail preference
    /// </summary>
    public enum MailPreferenceTypeSdo
    {
        /// <summary>
        /// Daily digest mail preference
        /// </summary>
        DailyDigestSummaryEmail = 0,

        /// <summary>
        /// Preference for he new daily mail preference
        /// </summary>
        DailyNewPostsSummaryEmail = 1,
    }
}
