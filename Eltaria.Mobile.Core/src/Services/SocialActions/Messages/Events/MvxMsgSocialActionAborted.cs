/*
 * Internal messenger event carrying the social action it reports as aborted; the action is fixed
 * at construction.
 */
using Eltaria.Mobile.Common.Models.SocialActions;
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;

internal class MvxMsgSocialActionAborted : MvxMessage
{
	public MvxMsgSocialActionAborted(object sender, ISocialAction socialAction) : base(sender)
	{
		SocialAction = socialAction;
	}

	public ISocialAction SocialAction { get; }
}
