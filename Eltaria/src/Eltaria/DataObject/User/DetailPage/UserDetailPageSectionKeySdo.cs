/*
 * Keys of the sections on a user detail page. Values are explicit and run without gaps from
 * General 0 to Skills 19.
 */
namespace Eltaria.DataObject.User.DetailPage;

public enum UserDetailPageSectionKeySdo
{
    General = 0,
    Badge = 1, 
    Ugc = 2,
    Comment = 3,
    SocialAccount = 4,
    Bio = 5,
    Trees= 6,
    LastSharedPosts = 7,
    ScheduledShares = 8,
    MiniDashboard= 9,
    MyMedias = 10,
    MobileApp = 11,
    Kudos = 12,
    AdditionalInformation = 13,
    Bonusly = 14,
    Panopli = 15,
    Communities = 16,
    Contact = 17,
    ProfileSettings = 18,
    Skills = 19
}
