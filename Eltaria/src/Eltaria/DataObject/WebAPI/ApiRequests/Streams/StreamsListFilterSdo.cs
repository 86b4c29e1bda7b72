namespace Eltaria.DataObject.WebAPI.ApiRequests.Streams
{
    /// <summary>
    /// JsonValue is kept as text. This class does no parsing or type check.
    /// </summary>
    public class StreamsListFilterSdo
    {
        /// <summary>
        /// field to be filtered
        /// </summary>
        public StreamsListFieldSdo Field { get; set; }

        /// <summary>
        /// Expected filter Json value (string, int, bool, guid, etc.)
        /// </summary>
        public string JsonValue { get; set; }
    }
}
