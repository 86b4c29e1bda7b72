/*
 * A members sort field and direction; direction defaults to ascending unless descending is passed.
 */
namespace Eltaria.DataObject.User.MembersDirectory
{
    public class MembersSortValueSdo
    {
        public MembersSortValueFieldSdo Field { get; set; }
        public bool Descending { get; set; }

        public MembersSortValueSdo()
        {
        }

        /// <summary>
        /// Sets Descending to false explicitly, the same value as its default.
        /// </summary>
        public MembersSortValueSdo(MembersSortValueFieldSdo field)
        {
            Field = field;
            Descending = false;
        }

        public MembersSortValueSdo(MembersSortValueFieldSdo field, bool descending)
        {
            Field = field;
            Descending = descending;
        }
    }
}
