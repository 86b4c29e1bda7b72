/*
 * Response type that adds no members of its own; each constructor passes s and m straight to the
 * matching ControllerResponsePcl constructor.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Tag
{
    public class PostTagEditResponsePcl : ControllerResponsePcl
    {
        public PostTagEditResponsePcl()
        {
        }

        public PostTagEditResponsePcl(bool s)
            : base(s)
        {
        }

        public PostTagEditResponsePcl(bool s, string m)
            : base(s, m)
        {
        }
    }
}
