/*
 * One sort key: the field, its direction and an integer Priority.
 */
namespace Eltaria.DataObject.PublicUserCard
{
    public class PublicUserListSortingSdo
    {
        public PublicUserListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
