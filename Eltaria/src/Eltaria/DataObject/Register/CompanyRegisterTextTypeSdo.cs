namespace Eltaria.DataObject.Register
{
    /// <summary>
    /// Enum of all customized texts in registration form and app
    /// </summary>
    public enum CompanyRegisterTextTypeSdo
    {
        /// <summary>
        /// custom text in form field
        /// </summary>
        IsDailyEmailWantedLabel,

        /// <summary>
        /// custom text in form field
        /// </summary>
        IsDailyNewPostsEmailWantedLabel,

        /// <summary>
        /// text in app for cookie policy
        /// </summary>
        CookiePolicyBarHtml,

        /// <summary>
        /// text in app for cookie policy when hide mention is enable
        /// </summary>
        HideCookiePolicyBarHtml,

        /// <summary>
        /// Text in form to explained the usage of the Newsletters OptIn options
        /// </summary>
        NewslettersOptInExplanation
    }
}
