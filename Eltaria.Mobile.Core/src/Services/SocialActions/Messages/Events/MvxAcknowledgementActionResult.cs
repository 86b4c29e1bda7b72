/*
 * Messenger event wrapping one social action as an acknowledgement result; the action is set at
 * construction and cannot be replaced.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Models.SocialActions;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;

public class  MvxAcknowledgementActionResult : MvxMessage
{
	public MvxAcknowledgementActionResult(object sender, ISocialAction socialAction) : base(sender)
	{
		SocialAction = socialAction;
	}

	public ISocialAction SocialAction { get; }
}
