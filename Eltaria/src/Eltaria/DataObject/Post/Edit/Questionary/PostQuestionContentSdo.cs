/*
 * Question content, adding its question index to the shared questionnaire content fields.
 */
namespace Eltaria.DataObject.Post.Edit.Questionary
{
	public class PostQuestionContentSdo : PostQuestionnaryContentSdo
	{
		public int QuestionIndex { get; set; }
	}
}
