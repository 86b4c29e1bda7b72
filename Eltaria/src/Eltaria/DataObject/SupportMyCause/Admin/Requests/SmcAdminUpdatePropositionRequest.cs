/*
 * Carries the survey responses, as SurveyResponseInfoSdo, for updating a proposition.
 */
using Eltaria.DataObject.Questionnaire.Survey;

namespace Eltaria.DataObject.SupportMyCause.Admin.Requests
{
    public class SmcAdminUpdatePropositionRequest
    {
        public SurveyResponseInfoSdo Responses { get; set; }
    }
}
