namespace Eltaria.DataObject.WebAPI.ApiRequests.Yammer
{
    /// <summary>
    /// Parameters
    /// </summary>
    public class YammerActivationRequest
    {
        /// <summary>
        /// True to enable Yammer, false to diable
        /// </summary>
        public bool IsEnable { get; set; }
    }
}
