/*
 * A filter on one free-answer list field, with its value kept as JSON text.
 */
namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class FreeAnswersListFilterSdo
    {
        public FreeAnswersListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
