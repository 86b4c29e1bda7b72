/*
 * Reward content, adding a reward index, header text and button text to the shared content fields.
 */
namespace Eltaria.DataObject.Post.Edit.Questionary
{
	public class PostRewardContentSdo : PostQuestionnaryContentSdo
	{
		public int RewardIndex { get; set; }
		public string HeaderText { get; set; }
		public string RewardButton { get; set; }
	}
}
