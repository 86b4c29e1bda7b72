/*
 * Response carrying the sign-up policy items; the bool argument is passed unchanged to the
 * ControllerResponsePcl constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.Legal.SignUp
{
    public class GetSignUpPoliciesResponseSdo : ControllerResponsePcl
    {
        public GetSignUpPoliciesResponseSdo(bool s) : base(s)
        {
        }

        public List<PoliciesItemInfosSdo> Policies { get; set; }
    }
}
