/*
 * Answer content, adding its answer index and a correct-answer flag to the question content
 * fields.
 */
namespace Eltaria.DataObject.Post.Edit.Questionary
{
	public class PostAnswerContentSdo : PostQuestionContentSdo
	{
		public int AnswerIndex { get; set; }
		public bool IsGoodAnswer { get; set; }
	}
}
