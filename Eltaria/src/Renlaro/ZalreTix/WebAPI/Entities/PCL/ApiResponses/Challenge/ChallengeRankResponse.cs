/*
 * Returns a rank, an optional point total that stays null when absent, and the challenge name;
 * Rank defaults to zero.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Tag;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class ChallengeRankResponse : ControllerResponsePcl
   {
       public int Rank { get; set; }
       public int? Points { get; set; }
       public string ChallengeName { get; set; }
    }
}
