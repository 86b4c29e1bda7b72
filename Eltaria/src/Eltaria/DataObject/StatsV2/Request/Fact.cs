/*
 * Lists the kinds of recorded fact a statistics request can query, such as social actions, hits,
 * registrations, chats, translations and AI content generation use, numbered from zero.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public enum Fact
    {
        SocialAction,
        Hit,
        Activity,
        PostImpressions,
        Lead,
        UserPages,
        UserPagePost,
        PostCreated,
        UserRegistration,
        AssetAction,
        BandwithConsumption,
        KudosAction,
        MediaStorageAction,
        MyAppHit,
        TreeAttribution,
        NewsletterAction,
        MediaCreated,
        Chat,
        UserRequest,
        Translation,
        LanguageDetection,
        AiContentGenerationUse,
        AppDownload,
        InvitationChallenge
    }
}
