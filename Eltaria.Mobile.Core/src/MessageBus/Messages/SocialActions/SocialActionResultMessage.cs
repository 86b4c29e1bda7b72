/*
 * Reports the outcome of a social action, with its type, the success flag, whether daily limits
 * were reached, and optional points and rank.
 */
using System;

using MvvmCross.Plugin.Messenger;

using Eltaria.Mobile.Common.Models.SocialActions;

namespace Eltaria.Mobile.Core.MessageBus.Messages.SocialActions
{
    public class SocialActionResultMessage : MvxMessage
    {
        #region Constructors

        /// <summary>
        /// Private, so every instance is created through the full constructor below.
        /// </summary>
        private SocialActionResultMessage(object sender) : base(sender)
        {

        }

        public SocialActionResultMessage(object sender, bool succeeded, SocialActionTypeEnum type, bool dailyLimitsReached, int? totalPoints, int? rank) : this(sender)
		{
			this.Succeeded = succeeded;
            this.Type = type;
            this.DailyLimitsReached = dailyLimitsReached;
            this.TotalPoints = totalPoints;
            this.Rank = rank;
        }
		#endregion
		#region Properties

		public bool Succeeded { get; set; }

		public SocialActionTypeEnum Type { get; set; }

		public bool DailyLimitsReached { get; set; }

		/// <summary>
		/// Null when no point total was supplied with the result.
		/// </summary>
		public int? TotalPoints { get; set; }

		public int? Rank { get; set; }
        #endregion
    }
}
