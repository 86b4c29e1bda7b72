/*
 * Messenger message that hands a chat room detail result to subscribers; the result can be
 * replaced after construction.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.Chat;

namespace Eltaria.Mobile.Core.Messenging.Chat;

public class UserLeftRoomMessage : MvxMessage
{
	public UserLeftRoomMessage(object sender, ChatRoomDetailViewModel.Result result)
		: base(sender)
	{
		Result = result;
	}

	public ChatRoomDetailViewModel.Result Result { get; set; }
}
