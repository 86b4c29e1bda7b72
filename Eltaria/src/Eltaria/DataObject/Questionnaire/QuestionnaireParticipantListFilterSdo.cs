/*
 * One filter condition on the questionnaire participant list: the field to test, the value as a
 * JSON string, and a number comparison operator.
 */
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireParticipantListFilterSdo
    {
        public QuestionnaireParticipantListFilterSdo()
        {

        }

        public QuestionnaireParticipantListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
        public NumberOperatorSdo Operator { get; set; }
    }
}
