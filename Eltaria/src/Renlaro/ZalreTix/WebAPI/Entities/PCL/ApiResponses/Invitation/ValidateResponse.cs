/*
 * Holds only a success flag, without the shared response base.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation
{
    public class ValidateResponse
    {
        public bool Suceeded { get; set; }
    }
}
