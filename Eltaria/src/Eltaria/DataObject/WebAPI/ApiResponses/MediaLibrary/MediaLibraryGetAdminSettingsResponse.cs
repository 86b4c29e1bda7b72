/*
 * Plain holder for the media library's MediaLibrarySettingsSdo.
 */
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaLibraryGetAdminSettingsResponse
{
	public MediaLibrarySettingsSdo Settings { get; set; }
}
