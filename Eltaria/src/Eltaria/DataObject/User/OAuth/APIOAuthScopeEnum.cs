/*
 * OAuth scopes for the API; the default value 0 is UNKNOWN.
 */
namespace Eltaria.DataObject.User.OAuth
{
    public enum APIOAuthScopeEnum
    {
        UNKNOWN=0,
        FULL_ACCESS = 1,
        READ_ACCESS = 2,
        WRITE_ACCESS = 3
    }
}
