/*
 * Requests a page of profiles, defaulting to page 1 of 20.
 */
namespace Eltaria.DataObject.PermissionScope;

public class ProfileListRequest
{
    public int Page { get; set; } = 1;
    public int Count { get; set; } = 20;
}
