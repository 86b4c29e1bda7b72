/*
 * Translated reward texts for the start, middle and end of a quiz, plus tiles.
 */
using Eltaria.DataObject.Post.PostSoc;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Quizz
{
	public class PostEditQuizzTraductionsSdo
	{
		public string RewardBegin { get; set; }
		public string RewardIntermediate { get; set; }
		public string RewardEnd { get; set; }
		public List<PostSocContentTileSdo> Tiles { get; set; }
	}
}
