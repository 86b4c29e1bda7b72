/*
 * Response type that adds no fields to ControllerResponsePcl; its three constructors just forward
 * to the matching base constructors.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Endorsement;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Kudos
{
    public class KudosEditResponsePcl : ControllerResponsePcl
    {
        public KudosEditResponsePcl() { }
        public KudosEditResponsePcl(bool s) : base(s) { }
        public KudosEditResponsePcl(bool s, string m) : base(s, m) { }
    }
}
