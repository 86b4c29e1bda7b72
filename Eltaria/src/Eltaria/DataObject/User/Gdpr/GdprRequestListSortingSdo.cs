/*
 * One GDPR list sort rule: field, direction, and a priority number.
 */
namespace Eltaria.DataObject.User.Gdpr
{
    public class GdprRequestListSortingSdo
    {
        public GdprRequestListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
