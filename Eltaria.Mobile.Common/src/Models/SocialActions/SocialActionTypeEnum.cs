/*
 * Social action kinds; Like is value 0, so it is the default.
 */
namespace Eltaria.Mobile.Common.Models.SocialActions
{
    public enum SocialActionTypeEnum
    {
        Like,
        Share,
        Unlike,
        Comment,
        Read,
        Select
    }
}
