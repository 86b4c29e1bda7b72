/*
 * Internal messenger event carrying a failed social action with a core error code and an API error
 * code. Both codes fall back to their unknown values when the publisher omits them, and
 * subscribers can still overwrite them.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.SocialActions;
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;

internal class MvxMsgSocialActionFailed : MvxMessage
{
	public MvxMsgSocialActionFailed(object sender, ISocialAction socialAction,
		CoreErrorCode coreErrorCode = CoreErrorCode.CoreUnknow,
		ApiErrorCode apiErrorCode = ApiErrorCode.UnknownError) : base(sender)
	{
		SocialAction = socialAction;
		CoreErrorCode = coreErrorCode;
		ApiErrorCode = apiErrorCode;
	}

	public ISocialAction SocialAction { get; }
	public CoreErrorCode CoreErrorCode { get; set; }
	public ApiErrorCode ApiErrorCode { get; set; }
}
