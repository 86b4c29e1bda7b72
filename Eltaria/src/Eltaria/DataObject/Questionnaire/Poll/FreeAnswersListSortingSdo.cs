/*
 * One sort key for the free-answer list: the field, its direction and its priority among the keys.
 */
namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class FreeAnswersListSortingSdo
    {
        public FreeAnswersListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
