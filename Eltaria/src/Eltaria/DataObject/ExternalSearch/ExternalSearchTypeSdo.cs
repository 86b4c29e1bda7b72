/*
 * Three search types; M365 is 0, so an unset value means M365.
 */
namespace Eltaria.DataObject.ExternalSearch
{
    public enum ExternalSearchTypeSdo
    {
        M365,
        Custom,
        Privatemessages
    }
}
