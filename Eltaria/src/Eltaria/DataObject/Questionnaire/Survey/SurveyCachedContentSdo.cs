/*
 * Cached survey texts for one culture, covering the header, the rules panel, the proposition form
 * labels and the reward tile.
 */
using Eltaria.DataObject.Questionnaire.Common;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class SurveyCachedContentSdo : CachedContentSdo
    {
        public string HeaderText { get; set; }
        /// <summary>
        /// Title feeds both the rules panel title and the proposition's title placeholder.
        /// </summary>
        public string Title { get; set; }
        public string Text { get; set; }
        public string Cgu { get; set; }
        public string SubmitText { get; set; }
        public string CguTitle { get; set; }
        public string TitleLabel { get; set; }
        public string TextLabel { get; set; }
        public string ImageLabel { get; set; }
        public string SubmitTitle { get; set; }
        public string RewardTileText { get; set; }
    }
}
