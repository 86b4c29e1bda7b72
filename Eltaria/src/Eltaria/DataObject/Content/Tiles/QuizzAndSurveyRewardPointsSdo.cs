/*
 * Holds three point counters. Quiz and survey tiles keep a list of these.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public class QuizzAndSurveyRewardPointsSdo
    {
        public int Points { get; set; }
        public int BonuslyPoints { get; set; }
        public int PanopliPoints { get; set; }
    }
}
