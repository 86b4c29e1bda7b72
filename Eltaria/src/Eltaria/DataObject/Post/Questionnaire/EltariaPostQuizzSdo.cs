/*
 * Quiz-specific data for a post, extending the shared questionnaire fields with quiz points, a
 * quiz type, a participant count, an optional quiz state and a CTA flag.
 */
using Eltaria.DataObject.ProjectBlock;

namespace Eltaria.DataObject.Post.Questionnaire
{
    public class EltariaPostQuizzSdo : EltariaPostQuestionnaireSdo
    {
        public int NbPointsQuizz { get; set; }
        public int BonuslyPointsQuizz { get; set; }
        public int PanopliPointsQuizz { get; set; }
        public Quizz.PostQuizzTypeSdo QuizzType { get; set; }
        public int NbParticipants { get; set; }
        public PostQuestionnaireStateSdo? QuizzState { get; set; }

        public bool HasCta { get; set; }
    }
}
