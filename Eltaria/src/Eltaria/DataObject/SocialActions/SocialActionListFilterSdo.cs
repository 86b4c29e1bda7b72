/*
 * One list filter: the field to filter on and its value as JSON text.
 */
namespace Eltaria.DataObject.SocialActions
{
    public class SocialActionListFilterSdo
    {
        public string JsonValue { get; set; }
        public SocialActionListFieldSdo Field { get; set; }
    }
}
