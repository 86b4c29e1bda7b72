using Eltaria.DataObject.ActionType;

namespace Eltaria.DataObject.ActionType
{
    /// <summary>
    /// both nullable, so that any filter policy can be used from caller point of view
    /// </summary>
    public class ActionCustomListFilterSdo
    {
        /// <summary>
        /// since it's a new feature for custom actions, it can be null while not set to allow a smoother feature toggle for clients applications (once the new release is deployed then it will be possible to set this field)
        /// </summary>
        public ActionCustomListFieldSdo Field { get; set; }

        /// <summary>
        /// The filter value travels as raw JSON, so its shape depends on Field.
        /// </summary>
        public string JsonValue { get; set; }
    }
}
