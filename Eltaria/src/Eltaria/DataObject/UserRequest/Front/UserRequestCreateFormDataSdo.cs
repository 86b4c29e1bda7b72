using System.Collections.Generic;

namespace Eltaria.DataObject.UserRequest.Front
{
    /// <summary>
    /// UserRequest create form data result class.
    /// </summary>
    /// <param name="FormKinds">The list of forms (category) to create with their inputs.</param>
    /// <param name="Forms">All the forms included in the categories.</param>
    public class UserRequestCreateFormDataSdo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserRequestCreateFormDataSdo"/> class.
        /// </summary>
        public UserRequestCreateFormDataSdo()
        {
        }

        /// <summary>
        /// Gets or sets the form kinds.
        /// </summary>
        /// <value>
        /// The form kinds.
        /// </value>
        public List<UserRequestFormKindSdo> FormKinds { get; set; }

        /// <summary>
        /// Gets or sets the forms.
        /// </summary>
        /// <value>
        /// The forms.
        /// </value>
        public List<UserRequestFormListSdo> Forms { get; set; }
    }
}
