/*
 * One sort key for the participant list: the field, its direction, and a priority for ordering
 * several keys.
 */
namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireParticipantListSortingSdo
    {
        public QuestionnaireParticipantListSortingSdo()
        {

        }

        public QuestionnaireParticipantListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
