/*
 * Member filter selection type with no members beyond an empty constructor.
 */
namespace Eltaria.DataObject.User.MembersDirectory
{
    public class SelectedMemberFilterSdo
    {
        public SelectedMemberFilterSdo()
        { }
    }
}
