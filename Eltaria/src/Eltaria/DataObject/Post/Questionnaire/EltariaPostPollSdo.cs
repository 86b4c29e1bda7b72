/*
 * Poll-specific data for a post, adding poll points, a CTA flag, an anonymous-stats flag, an
 * optional poll state and a participant count to the shared questionnaire display fields.
 */
namespace Eltaria.DataObject.Post.Questionnaire
{
    public class EltariaPostPollSdo : EltariaPostQuestionnaireSdo
    {
        public int NbPointsPoll { get; set; }
        public int BonuslyPointsPoll { get; set; }
        public int PanopliPointsPoll { get; set; }
        public bool HasCta { get; set; }
        public bool IsAnonymousStats { get; set; }
        public PostQuestionnaireStateSdo? PollState { get; set; }
        public int NbParticipants { get; set; }
    }
}
