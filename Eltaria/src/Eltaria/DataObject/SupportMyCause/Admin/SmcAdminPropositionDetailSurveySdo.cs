/*
 * Survey definition shown beside a proposition: the mandatory fields as PropositionInfoSdo and the
 * list of further questions.
 */
using Eltaria.DataObject.Questionnaire.Common;
using Eltaria.DataObject.Questionnaire.Survey;
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminPropositionDetailSurveySdo
    {
        public PropositionInfoSdo MandatoryInfos { get; set; }
        public List<QuestionInfoSdo> QuestionList { get; set; }
    }
}
