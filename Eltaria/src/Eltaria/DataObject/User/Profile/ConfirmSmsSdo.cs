/*
 * Reports an SMS confirmation result as a success flag plus status and error text.
 */
namespace Eltaria.DataObject.User.Profile
{
    public class ConfirmSmsSdo
    {
        public bool Success { get; set; }
        public string Status { get; set; }
        public string Error { get; set; }
    }
}
