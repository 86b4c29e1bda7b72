/*
 * Records one mention in a comment: its character range, mention text and user.
 */
namespace Eltaria.Mobile.Core.Controls.MentionBox
{
	public class UserMention
	{
		public int StartIndex { get; set; }

		public int EndIndex { get; set; }

		public string Mention { get; set; }

		public string UserFullname { get; set; }

		public string MentionId { get; set; }
	}
}
