/*
 * Network access levels; Unknown is value 0, the default, and is distinct from None.
 */
namespace Eltaria.Mobile.Common.Models.Devices
{
    public enum NetworkAccessType
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet               
    }
}
