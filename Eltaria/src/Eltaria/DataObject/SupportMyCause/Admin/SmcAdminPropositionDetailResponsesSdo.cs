/*
 * A proposition's given answers: one MandatoryResponseSdo plus a list of PollResponseSdo for the
 * further questions.
 */
using Eltaria.DataObject.Questionnaire.Poll;
using Eltaria.DataObject.Questionnaire.Survey;
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminPropositionDetailResponsesSdo
    {
        public MandatoryResponseSdo MandatoryResponse { get; set; }
        public List<PollResponseSdo> QuestionResponseList { get; set; }
    }
}
