/*
 * Builds a user detail page reply whose success depends only on whether an error code was given.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.User.DetailPage;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class UserDetailPageResponcePcl : ControllerResponsePcl
    {
        public UserDetailPageResponcePcl(UserDetailPageSdo userDetailPageSdo, int? errorCode, string errorMessage)
        {
            UserDetailPage = userDetailPageSdo;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            Success = !errorCode.HasValue;
            // For example, code 2 with message "x" gives "2 - x"; with no code, Message is null
            // and Success is true.
            Message = errorCode.HasValue ? string.Format("{0} - {1}", errorCode.Value, errorMessage) : null;
        }

        public UserDetailPageSdo UserDetailPage { get; set; }
        public int? ErrorCode { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// True only for codes 1 and 2; a null code compares unequal to both, so it gives false.
        /// </summary>
        public bool IsUserNotFoundError => ErrorCode == 1 || ErrorCode == 2;
    }
}
