/*
 * One sort key: the field, its direction and a Priority among several keys.
 */
namespace Eltaria.DataObject.SocialActions
{
    public class SocialActionListSortingSdo
    {
        public SocialActionListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }

        //Order of multisort
        public int Priority { get; set; }
    }
}
