/*
 * Message with no payload; only its type and sender carry meaning.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Cache
{
	public class ExpireCacheMessage : MvxMessage
	{
		public ExpireCacheMessage(object sender) : base(sender) { }
	}
}
