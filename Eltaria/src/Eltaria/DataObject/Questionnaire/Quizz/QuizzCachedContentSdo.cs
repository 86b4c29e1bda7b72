/*
 * Cached quiz texts for one culture, chosen through QuizzSdoMapper.GetContent when quiz info is
 * built.
 */
using Eltaria.DataObject.Questionnaire.Common;

namespace Eltaria.DataObject.Questionnaire.Quizz
{
    public class QuizzCachedContentSdo : CachedContentSdo
    {
        public string HeaderText { get; set; }
        public string Title { get; set; }
        public string RewardTileText { get; set; }
    }
}
