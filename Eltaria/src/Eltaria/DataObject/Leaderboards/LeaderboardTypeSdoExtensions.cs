/*
 * Classifies leaderboard types by whether each is a wall of fame, which translation key labels its
 * podium count, and which social action types feed it. The key and social-action methods throw
 * NotImplementedException for any type without a case, while IsWallOfFame returns false for it.
 */
using Eltaria.DataObject.SocialActions;
using System;

namespace Eltaria.DataObject.Leaderboards
{
	public static class LeaderboardTypeSdoExtensions
	{
		public static bool IsWallOfFame(this LeaderboardTypeSdo type)
		{
			return ((type == LeaderboardTypeSdo.All) ||
				(type == LeaderboardTypeSdo.Shares) ||
				(type == LeaderboardTypeSdo.Likes) ||
				(type == LeaderboardTypeSdo.Comments) ||
				(type == LeaderboardTypeSdo.Ugcs) ||
				(type == LeaderboardTypeSdo.ExternalClicks));
		}

		/// <summary>
		/// isPlural picks the plural key, but Ugcs returns the same key either way. The two
		/// external engagement types have keys here even though IsWallOfFame returns false for
		/// them.
		/// </summary>
		public static string GetWofPodiumDefaultExplainTextTradKey(this LeaderboardTypeSdo type, bool isPlural)
		{
			switch (type)
			{
				case LeaderboardTypeSdo.All:
					return isPlural ? "POINTS" : "POINT";
				case LeaderboardTypeSdo.Shares:
					return isPlural ? "LABEL_SHARES" : "LABEL_SHARE";
				case LeaderboardTypeSdo.Likes:
					return isPlural ? "LABEL_LIKES" : "LABEL_LIKE";
				case LeaderboardTypeSdo.Comments:
					return isPlural ? "COMMENTS" : "LABEL_COMMENT";
				case LeaderboardTypeSdo.ExternalClicks:
					return isPlural ? "CLICK_PLURAL" : "CLICK";
				case LeaderboardTypeSdo.Ugcs:
					return "LABEL_POSTS";
				case LeaderboardTypeSdo.LinkedInExternalEngagementMetrics:
					return isPlural ? "LABEL_LIKES_AND_COMMENTS" : "LABEL_LIKE_AND_COMMENT";
				case LeaderboardTypeSdo.TwitterExternalEngagementMetrics:
					return isPlural ? "LABEL_LIKES_AND_REPOSTS" : "LABEL_LIKES_AND_REPOST";
				default:
					throw new NotImplementedException();
			}
		}

		public static bool IsSocialActionTypeUsed(this LeaderboardTypeSdo leaderBoardType, SocialActionTypeSdo socialActionType)
		{
			switch (leaderBoardType)
			{
				// All counts every social action type, so it ignores the argument.
				case LeaderboardTypeSdo.All:
					return true;
				case LeaderboardTypeSdo.Shares:
					return socialActionType == SocialActionTypeSdo.Share;
				case LeaderboardTypeSdo.Likes:
					return socialActionType == SocialActionTypeSdo.Like;
				case LeaderboardTypeSdo.Comments:
					return socialActionType == SocialActionTypeSdo.Comment;
				case LeaderboardTypeSdo.Ugcs:
					return socialActionType == SocialActionTypeSdo.UgcPublished;
				// ExternalClicks lands here and throws, even though the key method and
				// IsWallOfFame both handle it.
				default:
					throw new NotImplementedException();
			}
		}
	}
}
