/*
 * Holds an integer score plus a list of explanation strings, and does not derive from the
 * controller response base.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.OpenAI
{
    public class PostAIScoringInfos
    {
        public int Score { get; set; }
        public IList<string> Explanations { get; set; }
    }
}
