namespace Eltaria.DataObject.WebAPI.ApiRequests.Users.Gdpr
{
    /// <summary>
    /// Request for a GDPR refusal
    /// </summary>
    public class RefuseGdprRequestRequestPcl
    {
        /// <summary>
        /// Free text, with no presence or length check here.
        /// </summary>
        public string RefusalReason { get; set; }
    }
}
