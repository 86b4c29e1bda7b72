/*
 * After an activation toggle, tells the client whether the user can be anonymized.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class ToggleUserActivationResponse : ControllerResponsePcl
    {
        public bool CanBeAnonymized { get; set; }
    }
}
