namespace Eltaria.DataObject.Post
{
    public enum PostSocSubtypeSdo
    {
        /// <summary>
        /// cta_usc is 1 and the next five follow by position up to 6; 7 is unused.
        /// </summary>
        none = 0, // Manual insert.
        cta_usc = 1,
        cta_invite,
        cta_mobile,
        cta_event,
        usc_nourl,
        poll_quick,
        poll_quick_user,
        usc_url = 9,
        /// <summary>
        /// Declared after usc_url but numbered 8; usc_linkedin_imported takes 11 after poll_survey.
        /// </summary>
        live_digitalevent = 8,
        poll_survey = 10,
        usc_linkedin_imported
    }
}
