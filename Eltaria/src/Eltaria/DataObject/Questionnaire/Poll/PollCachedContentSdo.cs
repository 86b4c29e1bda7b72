/*
 * Cached poll texts for one culture: the header, the title and the reward tile text, added to the
 * shared base.
 */
using Eltaria.DataObject.Questionnaire.Common;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class PollCachedContentSdo : CachedContentSdo
    {
        public string HeaderText { get; set; }
        public string Title { get; set; }
        public string RewardTileText { get; set; }
    }
}
