/*
 * Translated texts of a poll: header, title, description, button, reward and winner texts, plus
 * tiles.
 */
using Eltaria.DataObject.Post.PostSoc;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Poll
{
	public class PostEditPollTraductionsSdo
	{
		public string HeaderText { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string ButtonText { get; set; }
		public string RewardHeader { get; set; }
		public string RewardTitle { get; set; }
		public string TextWinners { get; set; }
		public List<PostSocContentTileSdo> Tiles { get; set; }
	}
}
