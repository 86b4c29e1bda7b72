/*
 * Content of a poll being edited: tiles plus text and background colours for its header, title,
 * description and button.
 */
using Eltaria.DataObject.Post.PostSoc;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Poll
{
	public class PostEditPollContentSdo : PostEditContentSdo
	{
		/// <summary>
		/// Starts as an empty list, so tiles can be added without a null check.
		/// </summary>
		public List<PostSocContentTileSdo> Tiles { get; set; } = new List<PostSocContentTileSdo>();
		public string HeaderTextColor { get; set; }
		public string HeaderBgColor { get; set; }
		public string TitleTextColor { get; set; }
		public string TitleBgColor { get; set; }
		public string DescriptionTextColor { get; set; }
		public string DescriptionBgColor { get; set; }
		public string ButtonTextColor { get; set; }
		public string ButtonBgColor { get; set; }
	}
}
