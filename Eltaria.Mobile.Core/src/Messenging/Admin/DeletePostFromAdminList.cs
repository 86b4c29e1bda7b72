/*
 * Messenger message naming, by PostId, a post for an admin list to drop.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Admin
{
	public class DeletePostFromAdminList : MvxMessage
	{
		public DeletePostFromAdminList(object sender) : base(sender) { }

		public Guid PostId { get; set; }
	}
}
