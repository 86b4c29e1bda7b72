/*
 * Returns a list of suggest info entries for posts in the shared response.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post
{
    public class LoadSuggestInfosResponsePcl : ControllerResponsePcl
    {
        public List<SuggestInfo> SuggestInfos { get; set; }
    }
}
