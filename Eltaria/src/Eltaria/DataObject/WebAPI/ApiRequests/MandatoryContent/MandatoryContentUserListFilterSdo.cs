namespace Eltaria.DataObject.WebAPI.ApiRequests.MandatoryContent
{
    /// <summary>
    /// Filtering field and json value
    /// </summary>
    public class MandatoryContentUserListFilterSdo
    {
        /// <summary>
        /// Field to filter
        /// </summary>
        public MandatoryContentUserListFieldSdo Field { get; set; }
        /// <summary>
        /// Serialized value depending on the Field value
        /// </summary>
        public string JsonValue { get; set; }
    }
}
