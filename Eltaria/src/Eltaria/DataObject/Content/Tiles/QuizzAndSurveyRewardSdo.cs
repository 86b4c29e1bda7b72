/*
 * Reward for a quiz or survey: the same three point counters plus a badge name and a badge image.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public class QuizzAndSurveyRewardSdo
    {
        public int Points { get; set; }
        public int BonuslyPoints { get; set; }
        public int PanopliPoints { get; set; }
        public string BadgeName { get; set; }
        public string BadgeImage { get; set; }
    }
}
