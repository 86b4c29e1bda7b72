/*
 * Plain holder telling whether authentication is required and whether OneDrive is authorized.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.OneDriveResponses;

public class OneDriveConfigurationStateResponse
{
	public bool RequireAuthentication { get; set; }
	public bool IsOneDriveAuthorized { get; set; }
}
