/*
 * Public messenger event carrying the social action it reports as requested; the action cannot be
 * replaced after construction.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Models.SocialActions;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;

public class  MvxMsgSocialActionRequested : MvxMessage
{
	public MvxMsgSocialActionRequested(object sender, ISocialAction socialAction) : base(sender)
	{
		SocialAction = socialAction;
	}

	public ISocialAction SocialAction { get; }
}
