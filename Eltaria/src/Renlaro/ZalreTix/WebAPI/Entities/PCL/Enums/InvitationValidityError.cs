/*
 * Invitation check failures; Unexpected is the default zero value.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums
{
    public enum InvitationValidityError
    {
        Unexpected, InvalidKey, AlreadyValidate, GuestEmailMismatch, AlreadyInHostcompany
    }

}
