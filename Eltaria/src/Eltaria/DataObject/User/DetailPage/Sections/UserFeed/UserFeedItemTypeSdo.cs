namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed;

/// <summary>
/// A item can be a post, a comment, ...
/// </summary>
public enum UserFeedItemTypeSdo
{
    Ugc = 0,
    Share = 1,
    Comment = 2,
    Mention = 3,
    /// <summary>
    /// Values are explicit; CompanyShare is 4.
    /// </summary>
    CompanyShare = 4, // Adhoc
    Kudos = 5,
    ExternalComment = 6,
    BonuslyReceived = 7,
    BonuslySent = 8,
    ImageGallery = 9,
    Post = 10,
    Reply = 11,
    SimpleReaction = 12,
    VideoGallery = 13
}
