/*
 * Messenger event reporting a successful social action with its share mode, whether daily limits
 * were reached, and a total of points and a rank. Only the action is fixed; subscribers can still
 * change the other values.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.Mobile.Common.Models.SocialActions;
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;

public class  MvxMsgSocialActionSucceed : MvxMessage
{
	public MvxMsgSocialActionSucceed(object sender, ISocialAction socialAction, PostShareModePCL shareMode,
	                                 bool dailyLimitsReached, int totalPoints, int rank) : base(sender)
	{
		SocialAction = socialAction;
		ShareMode = shareMode;
		DailyLimitsReached = dailyLimitsReached;
		TotalPoints = totalPoints;
		Rank = rank;
	}

	public int Rank { get; set; }
	public int TotalPoints { get; set; }
	public ISocialAction SocialAction { get; }
	public PostShareModePCL ShareMode { get; set; }
	public bool DailyLimitsReached { get; set; }
}
