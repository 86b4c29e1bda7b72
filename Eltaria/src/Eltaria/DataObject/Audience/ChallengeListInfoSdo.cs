/*
 * Holds one page of admin challenges and the total item count.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Challenges;

namespace Eltaria.DataObject.Audience
{
	public class ChallengeListInfoSdo
	{
        public IList<AdminChallengeSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
