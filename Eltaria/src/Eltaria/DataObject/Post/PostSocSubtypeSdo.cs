/*
 * Post subtypes, mostly with explicit numbers; the early lower-case members mix explicit and
 * implicit values.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostSocSubtypeSdo
    {
        none = 0, // Manual insert.
        cta_usc = 1,
        /// <summary>
        /// Implicit members count on from the previous one: cta_invite is 2, and so on up to
        /// poll_quick_user at 7.
        /// </summary>
        cta_invite,
        cta_mobile,
        cta_event,
        usc_nourl,
        poll_quick,
        poll_quick_user,
        usc_url = 9,
        live_digitalevent = 8,
        poll_survey = 10,
        /// <summary>
        /// usc_linkedin_imported follows poll_survey = 10, so it is 11, just before Article's
        /// explicit 12.
        /// </summary>
        usc_linkedin_imported,
        Article = 12,
        Idea = 13,
        Image = 14,
        ImageFact = 15,
        Link = 16,
        MediaImage = 17,
        MediaVideoYoutube = 18,
        MobileBasic = 19,
        NewsArticle = 20,
        PONG = 21,
        PollSkyLab = 22,
        ProfileUpdate = 23,
        QuickPollAwareness = 24,
        SmartPoll = 25,
        SmartPollMultiple = 26,
        SmcPoll = 27,
        TemplateBasic = 28,
        Textual = 29,
        TikTok = 30,
        Ugc = 31,
        UgcPostExternal = 32,
        UpcomingLiveStream = 33,
        UserArticle = 34,
        UserVideo = 35,
        Video = 36,
        WebLinkUpdate = 37,
        YouTube = 38,
        FacebookPost = 39,
        FacebookStory = 40,
        Information = 41
    }
}
