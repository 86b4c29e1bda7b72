using Eltaria.DataObject.ActionType;

namespace Eltaria.DataObject.ActionType
{
    public class ActionCustomListSortingSdo
    {
        /// <summary>
        /// since it's a new feature for custom actions, it can be null while not set to allow a smoother feature toggle for clients applications (once the new release is deployed then it will be possible to set this field)
        /// </summary>
        public ActionCustomListFieldSdo Field { get; set; }

        /// <summary>
        /// Ascending unless set.
        /// </summary>
        public bool IsDescending { get; set; } = false;

        /// <summary>
        /// Orders the sort keys relative to one another when several sortings are combined.
        /// </summary>
        public int Priority { get; set; } 
    }
}
