/*
 * Describes one channel available in an admin member's UGC settings: its id, moderation flag and
 * display fields.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User.Content
{
    public class AdminMemberUgcSettingsChannelSdo
	{
		public Guid ChannelId { get; set; }
		public bool IsModerated { get; set; }

		public string ChannelName { get; set; }
		public string ChannelColor { get; set; }
		/// <summary>
		/// A single character, not a string.
		/// </summary>
		public char ChannelFirstLetter { get; set; }
		public bool HasChannelPicture { get; set; }
	}
}
