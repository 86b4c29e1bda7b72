/*
 * One GDPR request list filter: a field plus its value as JSON text.
 */
namespace Eltaria.DataObject.User.Gdpr
{
    public class GdprRequestListFilterSdo
    {
        public GdprRequestListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
