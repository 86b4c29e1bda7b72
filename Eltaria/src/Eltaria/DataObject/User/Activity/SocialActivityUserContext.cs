/*
 * User contexts for social activity: FreshUser 0, LinkedUser 1, OldUser 2.
 */
namespace Eltaria.DataObject.User.Activity
{
    public enum SocialActivityUserContext
    {
        FreshUser = 0,
        LinkedUser = 1,
        OldUser = 2
    }

}
