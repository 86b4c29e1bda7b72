/*
 * Bio section of a user detail page, holding the bio text, display and edit flags, and the name
 * shown with it.
 */
namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionBioSdo : UserDetailPageSectionSdo
    {
        public string Text { get; set; }
        public bool IsSectionDisplayRequired { get; set; }

        //Edit
        public bool IsMe { get; set; }
        public bool IsEditable { get; set; }

        /// <summary>
        /// The edit control shows only when the viewer is this user and the bio is editable.
        /// </summary>
        public bool IsEditDisplayRequired => IsMe && IsEditable;

        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Bio;
        public string FirstName { get; set; }
        public string LastName { get; set; }

        /// <summary>
        /// A null part joins as empty, so a null FirstName gives a leading space before LastName.
        /// </summary>
        public string DisplayName => FirstName + " " + LastName;
    }
}
