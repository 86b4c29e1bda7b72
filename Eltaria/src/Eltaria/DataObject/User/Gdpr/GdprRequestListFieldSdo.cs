/*
 * Columns of the GDPR request list, from Status 0 to RequestType 5.
 */
namespace Eltaria.DataObject.User.Gdpr;

public enum GdprRequestListFieldSdo
{
    Status = 0,
    UserName = 1,
    CreatedAt = 2,
    AdminName = 3,
    ProcessedDate = 4,
    RequestType = 5
}
