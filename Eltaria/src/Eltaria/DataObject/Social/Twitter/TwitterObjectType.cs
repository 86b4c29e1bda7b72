/*
 * Twitter object kinds: Status 0, Favorite 1, User 2.
 */
namespace Eltaria.DataObject.Social.Twitter
{
    public enum TwitterObjectType
    {
        Status,
        Favorite,
        User
    }
}
