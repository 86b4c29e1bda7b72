/*
 * Response type that adds a list of PostTagAdminLightSdo entries to ControllerResponsePcl.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Tag
{
    using System.Collections.Generic;

    using Eltaria.DataObject.Tag;

    public class PostTagListResponsePcl : ControllerResponsePcl
    {
        public PostTagListResponsePcl()
        {
        }

        /// <summary>
        /// Passes true to the base and stores the given list reference itself, so later changes to
        /// that list show through List.
        /// </summary>
        public PostTagListResponsePcl(List<PostTagAdminLightSdo> list)
            : base(true)
        {
            this.List = list;
        }

        /// <summary>
        /// Leaves List null.
        /// </summary>
        public PostTagListResponsePcl(bool s, string m)
            : base(s, m)
        {
        }

        public List<PostTagAdminLightSdo> List { get; set; }
    }
}
