/*
 * SmcColorsSdo extends the full color set with a title background. The quiz-and-survey and
 * personalised-tile sets are separate, smaller classes.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public class SmcColorsSdo : ColorsFullSdo
    {
        public string TitleBackground { get; set; }
    }

    public class QuizAndSurveyColorsSdo
    {
        public string ButtonForeground { get; set; }
        public string ButtonBackground { get; set; }
        public string Background { get; set; }
    }

    public class PersonalisedTileColorsSdo
    {
        public string Background { get; set; }
    }
}
