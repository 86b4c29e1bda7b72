/*
 * Internal messenger event carrying the social action it reports as prepared; the action is fixed
 * at construction and read-only.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Models.SocialActions;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;

internal class MvxMsgSocialActionPrepared : MvxMessage
{
	public MvxMsgSocialActionPrepared(object sender, ISocialAction socialAction) : base(sender)
	{
		SocialAction = socialAction;
	}

	public ISocialAction SocialAction { get; }
}
