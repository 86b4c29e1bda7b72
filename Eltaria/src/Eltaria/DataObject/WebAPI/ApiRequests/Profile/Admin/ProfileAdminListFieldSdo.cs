/*
 * Three values, numbered by position: Name 0, LastEditionDate 1, Description 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.Admin
{
    public enum ProfileAdminListFieldSdo
    {
        Name, LastEditionDate, Description
    }
}
