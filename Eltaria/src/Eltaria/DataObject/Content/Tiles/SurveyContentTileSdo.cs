/*
 * Questionnaire tile fixed to type Survey, post type poll and no subtype. It adds an anonymity
 * flag.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class SurveyContentTileSdo : QuizAndSurveyContentTileSdo
    {
        public SurveyContentTileSdo() : base(ContentTypeDiscriminatorSdo.Survey, PostSocTypeSdo.poll, null)
        { }

        public bool IsAnonymous { get; set; }
    }
}
