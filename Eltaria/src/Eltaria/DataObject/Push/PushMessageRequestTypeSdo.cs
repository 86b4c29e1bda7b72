/*
 * Push request scopes; None is 0, so an unset value is None.
 */
namespace Eltaria.DataObject.Push
{
    public enum PushMessageRequestTypeSdo
    {
        None,
        All,
        User,
        Company,
        CompanyUser
    }
}
