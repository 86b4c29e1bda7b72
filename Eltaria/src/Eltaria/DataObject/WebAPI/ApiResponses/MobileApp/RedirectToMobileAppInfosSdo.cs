/*
 * Plain holder for a branded mobile app's id, app URL and name.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MobileApp;

public class RedirectToMobileAppInfosSdo
{
    public Guid BrandedMobileAppId { get; set; }
    public string BrandedAppAppUrl { get; set; }
    public string BrandedAppName { get; set; }
}
