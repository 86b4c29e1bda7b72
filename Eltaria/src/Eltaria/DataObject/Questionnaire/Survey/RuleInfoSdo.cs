/*
 * The survey rules panel's texts and image, filled by SurveyInfoCachedSdo.GetRuleSdo from one
 * culture's content.
 */
namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class RuleInfoSdo
    {
        public string ImageUrl { get; set; }
        public string Title { get; set; }
        public string SubmitText { get; set; }
        public string Cgu { get; set; }
        public string CguTitle { get; set; }
        public string SubmitTitle { get; set; }
    }
}
