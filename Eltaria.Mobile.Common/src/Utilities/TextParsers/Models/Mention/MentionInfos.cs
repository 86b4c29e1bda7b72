/*
 * One mention: where its name starts in parsed text, and the user.
 */
using System;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention
{
	public class MentionInfos
	{
		public int StartIndex { get; set; }

		public string UserFullname { get; set; }

		public Guid UserId { get; set; }
	}
}
