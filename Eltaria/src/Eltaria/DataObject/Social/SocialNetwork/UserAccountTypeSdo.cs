/*
 * User account kinds: MyAccount 0, CompanyPage 1, Group 2.
 */
namespace Eltaria.DataObject.Social.SocialNetwork
{
    public enum UserAccountTypeSdo
    {
        MyAccount,
        CompanyPage,
        Group
    }
}
