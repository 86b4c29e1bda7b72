/*
 * Declares a response type with no members of its own, whose constructors pass their arguments
 * unchanged to the base class.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Admin
{
    public class BadgesEditResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// Calls the base class's parameterless constructor implicitly.
        /// </summary>
        public BadgesEditResponsePcl()
        {

        }
        public BadgesEditResponsePcl(bool s)
            : base(s)
        {

        }
        public BadgesEditResponsePcl(bool s, string m)
            : base(s, m)
        {

        }

    }
}
