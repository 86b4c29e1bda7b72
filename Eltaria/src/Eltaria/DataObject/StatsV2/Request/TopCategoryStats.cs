/*
 * Main dimension a statistics request groups by, such as post, user, campaign, challenge or
 * newsletter delivery. Values are implicit, so Post is 0 and UserChallengeInvitation is 35.
 * Existing values stay the same only if new members are appended.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public enum TopCategoryStats
    {
        Post,
        User,
        SocialAccount,
        Channel,
        ChannelPost,
        SocialNetwork,
        Company,
        AmbassadorNetworks,
        AmbassadorFollowers,
        AmbassadorPosts,
        CurrentAudience,
        Campaign,
        PostCampaign,
        UserCampaign,
        TagPost,
        Video,
        Kudos,
        MyApp,
        NewsletterDelivery,
        PostNewsletterDelivery,
        UserNewsletterDelivery,
        Challenge,
        UserChallenge,
        Context,
        ChatRoom,
        CategoryPost,
        UserRequestAssignedTo,
        PostPublished,
        CompanyPage,
        Newsletter,
        ChallengeUGC,
        ChallengeSharing,
        ChallengeInvitation,
        UserChallengeUGC,
        UserChallengeSharing,
        UserChallengeInvitation
    }
}
