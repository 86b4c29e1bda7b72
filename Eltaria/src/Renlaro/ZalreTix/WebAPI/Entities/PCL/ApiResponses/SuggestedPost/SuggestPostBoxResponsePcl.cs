/*
 * Returns two counts for the suggest post box: posts already suggested and posts that can be
 * suggested.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SuggestedPost
{
    public class SuggestPostBoxResponsePcl : ControllerResponsePcl
    {
        public int CountSuggested { get; set; }
        public int CountSuggestable { get; set; }
    }
}
