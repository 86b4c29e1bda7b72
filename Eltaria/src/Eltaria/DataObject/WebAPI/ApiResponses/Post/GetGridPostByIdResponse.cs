/*
 * Controller response returning grid posts as a list of GridPostSdo, left null until a caller
 * assigns it.
 */
using System.Collections.Generic;

using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post
{
    public class GetGridPostByIdResponse : ControllerResponsePcl
    {
        public List<GridPostSdo> Posts { get; set; }
    }
}
