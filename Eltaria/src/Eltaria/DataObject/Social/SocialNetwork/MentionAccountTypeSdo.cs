/*
 * Kinds of account a mention can target: Person 0, Page 1, Group 2.
 */
namespace Eltaria.DataObject.Social.SocialNetwork
{
    public enum MentionAccountTypeSdo
    {
        Person,
        Page,
        Group
    }
}
