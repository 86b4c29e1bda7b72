namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// A dimension correspond to a dashboard filter, as datas in the experience model are build on a
    /// social plateform, has limited filter functionnalities. Also, all filters are applied against
    /// the aggregation data, which cannot have dynamic filters, except for a few.
    /// </summary>
    public enum Dimension
    {
        /// <summary>
        /// Neutral value, when no filtering should be used
        /// </summary>
        None,

        /// <summary>
        /// For filtering by the action type of an advocacy
        /// </summary>
        ActionType = 1,

        /// <summary>
        /// For filtering by a group
        /// </summary>
        Group = 2,

        /// <summary>
        /// For filtering by a channel
        /// </summary>
        Channel = 3,

        /// <summary>
        /// For filtering by a company
        /// </summary>
        Company = 4,

        /// <summary>
        /// For filtering by a social account
        /// </summary>
        SocialAccount = 5,

        /// <summary>
        /// For filtering by a social network
        /// </summary>
        SocialNetwork = 6,

        /// <summary>
        /// For filtering by a social network post
        /// </summary>
        SocialNetworkPost = 7,

        /// <summary>
        /// For fitlering by post type on filterbar
        /// </summary>
        PostType = 8,

        /// <summary>
        /// For filtering the source of the profile or engaged user action
        /// </summary>
        Origin = 9,

        /// <summary>
        /// For fitlering the nature of the emotion carried by an enagementAction (like, love, lol, overreact, ...)
        /// </summary>
        ReactionsSac = 10,

        /// <summary>
        /// For filtering the origin of a users engaged (company or freemium)
        /// </summary>
        UserCompany = 11,

        /// <summary>
        /// For filtering the company posts, the category associated
        /// </summary>
        Category = 12,

        /// <summary>
        /// For filtering the type of a post category
        /// Not used anymore
        /// </summary>
        PostChannel = 13,

        /// <summary>
        /// For filtering the audience with the member current audience
        /// </summary>
        CurrentAudience = 14,

        /// <summary>
        /// For filtering the audience with the member current group
        /// </summary>
        CurrentGroup = 15,

        /// <summary>
        /// For filtering the campaign
        /// Joining member
        /// </summary>
        Campaign = 16,

        /// <summary>
        /// For filtering the campaign
        /// Posts
        /// </summary>
        PostCampaign = 17,

        /// <summary>
        /// For filtering a post by tag
        /// </summary>
        TagPost = 18,

        /// <summary>
        /// to filter link impression on 1 value ('clicked')
        /// </summary>
        ClickShareType = 19,

        /// <summary>
        /// User segmentation filter, seggmentation based on group
        /// </summary>
        GroupSegmentation = 20,

        /// <summary>
        /// User segmentation filter, seggmentation based on group2
        /// </summary>
        GroupSegmentation2 = 21,

        /// <summary>
        /// User segmentation filter for the post author, seggmentation based on group
        /// </summary>
        CurrentGroupSegmentation = 22,

        /// <summary>
        /// User segmentation filter for the post author, seggmentation based on group2
        /// </summary>
        CurrentGroupSegmentation2 = 23,

        /// <summary>
        /// the scope on slider
        /// </summary>
        Scope = 24,

        /// <summary>
        /// The Post author filtered on filter bar by my audience
        /// </summary>
        AudienceAuthor = 25,

        /// <summary>
        /// For filtering by my app
        /// </summary>
        MyApp = 26,

        /// <summary>
        /// For filtering a newsletter delivery
        /// </summary>
        Newsletter = 27,

        /// <summary>
        /// For filtering a newsletter delivery
        /// </summary>
        NewsletterDelivery = 28,

        /// <summary>
        /// The postSoc target challenge id filtered on filter bar
        /// </summary>
        Challenge = 29,

        /// <summary>
        /// The media id filtered on media dashboard interface
        /// </summary>
        Media = 30,

        /// <summary>
        /// The room id filtered on chat rooms dashboard interface
        /// </summary>
        Room = 31,

        /// <summary>
        /// The creator of the medias of the given group
        /// </summary>
        GroupMediaCreator = 32,

        /// <summary>
        /// For filtering by a conso segment
        /// </summary>
        ConsoSegment = 33,

        /// <summary>
        /// For filtering the interactions with external networks pages
        /// </summary>
        NetworkPage = 34,

        /// <summary>
        /// For filtering by media type ("Image", "Video", "Audio", "Document")
        /// </summary>
        MediaType = 35,

        /// <summary>
        /// Used to filter chat metrics per translation requester type
        /// </summary>
        TranslationType = 36,


        /// <summary>
        /// Used to filter chat metrics per generation prompt type
        /// </summary>
        ContentGenerationPromptType = 37,
    }
}
