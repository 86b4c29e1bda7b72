/*
 * Carries one flag switching public API access on or off.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.PublicApi
{
    public class PublicApiConfigRequest
    {
        public bool IsEnabled { get; set; }
    }
}
