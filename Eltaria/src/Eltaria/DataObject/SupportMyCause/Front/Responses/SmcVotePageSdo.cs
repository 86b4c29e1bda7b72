/*
 * Front vote page response: the constructor fixes success to true and takes the response type; the
 * project, propositions grouped under string keys, vote statistics and page text are all set
 * afterwards, with IncludeVoteStat as a separate flag.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Front.Responses
{
    public class SmcVotePageSdo : SmcFrontResponseSdo
    {
        private readonly SmcFrontResponseTypeSdo _responseType;

        public SmcVotePageSdo(SmcFrontResponseTypeSdo respType) : base(true)
        {
            _responseType = respType;
        }

        public SmcProjectSdo SmcProject { get; set; }

        public Dictionary<string, IList<SmcPropositionSdo>> SmcPropositions { get; set; }
        public SmcProjectVoteStatSdo SmcProjectVoteStat { get; set; }
        public bool IncludeVoteStat { get; set; }

        public string PageText { get; set; }

        public override SmcFrontResponseTypeSdo SmcFrontResponseType => _responseType;
    }
}
