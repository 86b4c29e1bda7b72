using System.Linq;

namespace Eltaria.DataObject.ApiClients
{
    /// <summary>
    /// If an api calls are ,for example, directly from a user , the context is "Direct"
    /// if a call is on behalf of a user (cf DeviceId enumcolumn "userObo" to determine that ) and the worker is the calling app, the context could be "Newsletter".
    /// /!\ This is a free field (could be anything and not only specified values) try to use these when possible and add more alert the software architect team 
    /// if a correct context cannot be updated for any api client.
    /// Eg. Popin microsoft teams is Context=Teams  && SoftwareVersion = 166
    /// Value of the context is only availabe when Software version is supr to 166
    /// </summary>

    public enum ActionContext
    {
        /// <summary>
        /// These are the suggested values for a free-text context field. Direct is 0.
        /// </summary>
        Direct,
        Newsletter,
        Teams,
        Widget,
        Rss,
        Unknown
    }
}
