/*
 * Turns a social action API result into the message-bus message that reports it. It copies the
 * success flag, daily-limit value, total points and rank, and adds the sender and action type that
 * the caller supplies.
 */
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Common.Models.SocialActions;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class SocialActionApiResultExtensions
    {
        /// <summary>
        /// The action type is not read from the result, so the caller must pass the type of the
        /// action that produced it.
        /// </summary>
        public static SocialActionResultMessage ToMessage(
            this SocialActionApiResult apiResult,
            object sender,
            SocialActionTypeEnum socialActionType)
        {
            return new SocialActionResultMessage(
                sender: sender,
                succeeded: apiResult.Succeeded,
                type: socialActionType,
                dailyLimitsReached: apiResult.DailyLimitsReached,
                totalPoints: apiResult.TotalPoints,
                rank: apiResult.Rank);
        }

    }
}
