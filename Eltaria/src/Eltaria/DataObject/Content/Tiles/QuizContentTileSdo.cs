/*
 * Questionnaire tile fixed to content type Quiz, post type quiz and no subtype.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class QuizContentTileSdo : QuizAndSurveyContentTileSdo
    {
        public QuizContentTileSdo() : base(ContentTypeDiscriminatorSdo.Quiz, PostSocTypeSdo.quiz, null)
        { }
    }
}
