/*
 * Account media kinds; AvatarPicture, the only member, is 0.
 */
namespace Eltaria.DataObject.SocialAccount
{
    public enum SocialAccountMediaTypeSdo
    {
        AvatarPicture
    }
}
