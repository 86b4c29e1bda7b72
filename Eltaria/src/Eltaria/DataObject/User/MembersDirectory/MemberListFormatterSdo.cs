/*
 * Output formats for member lists: Standard 0 or Light 1.
 */
namespace Eltaria.DataObject.User.MembersDirectory;

public enum MemberListFormatterSdo
{ 
    Standard = 0,
    Light = 1
}
