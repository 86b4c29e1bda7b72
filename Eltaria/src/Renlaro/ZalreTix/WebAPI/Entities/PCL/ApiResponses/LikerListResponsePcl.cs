/*
 * Returns the entries for users who liked an item, plus an overflow count. LikersList starts as an
 * empty list, so a fresh instance holds no null collection.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class LikerListResponsePcl : ControllerResponsePcl
    {
        public int NbLikesOverflowed { get; set; }

        public IEnumerable<PostLikeSdo> LikersList { get; set; } = new List<PostLikeSdo>();
    }
}
