/*
 * Loads one badge's detail for a user and exposes the chosen level's texts, image, rarity,
 * progress and donut chart data as bindable properties. PrepareImpl stores the navigation
 * parameters. Initialize then runs InitializeLogic, which fetches the badge through the badges
 * service, picks the level to show and copies its fields into the properties. ShowLevelCommand
 * repeats the same copying for a level the view passes in, so both paths must stay in step.
 * ConcatRemainingAndBonusText reads properties that were already set, so it has to run after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Badge.Enums;
using Eltaria.DataObject.Badge.Front;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Badges;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Badges
{
	public class BadgeDetailViewModel : BaseViewModel<BadgeDetailViewModel.Navigation>
	{
        #region Navigation class

		/// <summary>
		/// Parameters handed over by navigation. An empty UserId means the current user, and
		/// BadgeId, Level and RefreshCache go straight to the service call.
		/// </summary>
		public class Navigation
        {
            public Guid BadgeId { get; set; }
            public Guid UserId { get; set; }
            public int Level { get; set; }
            public bool RefreshCache { get; set; }
        }

        /// <summary>
        /// One slice of the progress donut; ValueFloat casts Value for chart code that takes
        /// floats.
        /// </summary>
        public class DonutItem
        {
            public double Value { get; set; }
            public float ValueFloat => (float) Value;
        }

        #endregion

        #region Variables d'instance

        private string _badgeImageUrl;
        private string _badgeDescription;
        private string _badgeLevel;
        private bool _badgeLevelVisible;
        private bool _isCurrentUserLevel;
        private string _remainingAndBonusConcat;
        private string _bonusPoints;
        private bool _isBonusPointsVisible;
        private double _userProgressPercent;
        private string _remainingLabel;
        private BadgeRaritySdo _levelRarity;
        private string _ownedLabel;
        private MyBadgeDetailsSdo _theBadge;
        private bool _areStatsVisibles;
        private UserBadgeStatsSdo _theBadgeStats;
        private List<DonutItem> _donutData;
        private bool _isObtainedByUser;
        /// <summary>
        /// Set by PrepareImpl before Initialize runs; InitializeLogic reads it without a null
        /// check.
        /// </summary>
        private Navigation _navigation;
        #endregion
        
        #region Virtual methods

        public override Task Initialize() => InitializeLogic();

        /// <summary>
        /// Hides the bottom navigation bar each time the view appears, before the base handling
        /// runs.
        /// </summary>
        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false, nameof(ViewAppeared));
			base.ViewAppeared();
		}

		#endregion

		#region Commands

		/// <summary>
		/// The view passes the MyBadgeLevelSdo to display, and DoShowLevelCommand copies it into
		/// the properties without reloading.
		/// </summary>
		public IMvxCommand ShowLevelCommand => new MvxCommand<MyBadgeLevelSdo>(DoShowLevelCommand);

		#endregion

		#region Public Properties

		public string BadgeImageUrl
        {
            get => _badgeImageUrl;
            set => SetProperty(ref _badgeImageUrl, value);
        }

        public string BadgeDescription
        {
            get => _badgeDescription;
            set => SetProperty(ref _badgeDescription, value);
        }

        public string BadgeLevel
        {
            get => _badgeLevel;
            set => SetProperty(ref _badgeLevel, value);
        }

        public bool BadgeLevelVisible
        {
            get => _badgeLevelVisible;
            set => SetProperty(ref _badgeLevelVisible, value);
        }

        public bool IsCurrentUserLevel
        {
            get => _isCurrentUserLevel;
            set => SetProperty(ref _isCurrentUserLevel, value);
        }

        public string RemainingAndBonusConcat
        {
            get => _remainingAndBonusConcat;
            set => SetProperty(ref _remainingAndBonusConcat, value);
        }

        public string BonusPoints
        {
            get => _bonusPoints;
            set => SetProperty(ref _bonusPoints, value);
        }

        public bool IsBonusPointsVisible
        {
            get => _isBonusPointsVisible;
            set => SetProperty(ref _isBonusPointsVisible, value);
        }

        public double UserProgressPercent
        {
            get => _userProgressPercent;
            set => SetProperty(ref _userProgressPercent, value);
        }

        public string RemainingLabel
        {
            get => _remainingLabel;
            set => SetProperty(ref _remainingLabel, value);
        }

        public BadgeRaritySdo LevelRarity
        {
            get => _levelRarity;
            set => SetProperty(ref _levelRarity, value);
        }

        public string OwnedLabel
        {
            get => _ownedLabel;
            set => SetProperty(ref _ownedLabel, value);
        }

        public MyBadgeDetailsSdo TheBadge
        {
            get => _theBadge;
            set => SetProperty(ref _theBadge, value);
        }

        public bool AreStatsVisibles
        {
            get => _areStatsVisibles;
            set => SetProperty(ref _areStatsVisibles, value);
        }

        public UserBadgeStatsSdo TheBadgeStats
        {
            get => _theBadgeStats;
            set => SetProperty(ref _theBadgeStats, value);
        }

        public List<DonutItem> DonutData
        {
            get => _donutData;
            set => SetProperty(ref _donutData, value);
        }

        public bool IsObtainedByUser
        {
            get => _isObtainedByUser;
            set => SetProperty(ref _isObtainedByUser, value);
        }

		#endregion

		#region Public methods

		protected override void PrepareImpl(Navigation parameter)
		{
			_navigation = parameter;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Fetches the badge detail and fills the properties from one level. Exceptions go to
		/// ManageViewModelException. The finally block clears IsBusy on every path, including the
		/// early returns when the response has no badge or no level.
		/// </summary>
		private async Task InitializeLogic()
		{
			IsBusy = true;

			try
			{
				// An empty id becomes null, so the service receives null instead of Guid.Empty.
				Guid? userId = _navigation.UserId;
				if (userId == Guid.Empty) { userId = null; }

				BadgesDetailResponsePcl response = await BadgesService.Instance.GetBadgeDetailAsync(_navigation.BadgeId, _navigation.Level, userId, CancellationToken, _navigation.RefreshCache);
				// Stats are kept even when the badge itself is missing and the method returns
				// below.
				if (response?.BadgeStats != null)
				{
					TheBadgeStats = response.BadgeStats;
				}

				if (response?.Badge == null)
				{
					return;
				}

				TheBadge = response.Badge;

				MyBadgeLevelSdo userLevel;
				if (TheBadge.MyBadgeLevelList.Count >= 1)
				{
					// Prefers the level flagged as the user's current one, falling back to the
					// first level in the list.
					userLevel = TheBadge.MyBadgeLevelList.FirstOrDefault(l => l.IsCurrentUserLevel) ??
					            TheBadge.MyBadgeLevelList.FirstOrDefault();

					// Level switching and the donut only apply when viewing the current user's
					// badge, either by a matching id or by an empty UserId. For another user,
					// neither BadgeLevelVisible nor DonutData is set here.
					if (EltariaApp.Instance.CurrentUserProfile.User.Id == _navigation.UserId || Guid.Empty == _navigation.UserId)
					{
						// The level selector is only shown when there is more than one level.
						BadgeLevelVisible = TheBadge.MyBadgeLevelList.Count > 1;

						if (userLevel != null)
						{
							// The donut has the progress slice and, if any is left, the rest up to
							// 100. Progress 40 gives slices 40 and 60; progress 100 or more gives
							// a single slice.
							var invertedList = new List<DonutItem> { new DonutItem { Value = userLevel.UserProgressPercent } };

							double invertedValue = 100 - userLevel.UserProgressPercent;
							if (invertedValue > 0)
							{
								invertedList.Add(new DonutItem { Value = invertedValue });
							}

							DonutData = invertedList;
						}
					}
				}
				else
				{
					BadgeLevelVisible = false;
					// Only reached with an empty list, so FirstOrDefault gives null and the check
					// below ends the method.
					userLevel = TheBadge.MyBadgeLevelList.FirstOrDefault();
				}

				if (userLevel == null)
				{
					return;
				}

				// RankNbWin is written on the same badge object, which SetProperty would not
				// notice, so the change is raised by hand.
				if (TheBadge.IsRankNbWinDisplayed)
				{
					TheBadge.RankNbWin = userLevel?.Level ?? 0;
					RaisePropertyChanged(nameof(TheBadge));
				}

				IsObtainedByUser = userLevel.IsObtainedByUser;

				// The cast truncates, so 99.9 still counts as under 100 and shows the stats. They
				// stay hidden for obtained levels and for display modes other than ProgressDetail.
				AreStatsVisibles = userLevel.DisplayMode == BadgeDisplayMode.ProgressDetail && !IsObtainedByUser && (int)userLevel.UserProgressPercent != 100;
				IsCurrentUserLevel = userLevel.IsCurrentUserLevel;
				BadgeImageUrl = userLevel.ImageLarge;
				BadgeDescription = userLevel.Description;
				BadgeLevel = userLevel.LevelLabel;
				BonusPoints = userLevel.PointsLabel;
				IsBonusPointsVisible = userLevel.Points > 0;
				UserProgressPercent = userLevel.UserProgressPercent;
				LevelRarity = userLevel.LevelRarity;
				RemainingLabel = userLevel.RemainingLabel;
				OwnedLabel = userLevel.OwnedLabel;
				// Must stay after the RemainingLabel, BonusPoints and IsBonusPointsVisible
				// assignments, because it reads them.
				RemainingAndBonusConcat = ConcatRemainingAndBonusText();
			}
			catch (Exception ex)
			{
				ManageViewModelException(ex);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Builds the combined label from properties already set. Both texts are joined by a
		/// newline when bonus points are visible; otherwise it returns the remaining label alone,
		/// then the bonus label, or null when nothing applies. For example, "2 more" and "+50" with
		/// Points 50 give "2 more\n+50"; with Points 0 the result is "2 more".
		/// </summary>
		private string ConcatRemainingAndBonusText()
		{
			if (!string.IsNullOrEmpty(BonusPoints) && !string.IsNullOrEmpty(RemainingLabel) && IsBonusPointsVisible)
			{
				return RemainingLabel + "\n" + BonusPoints;
			}
				
			if (!string.IsNullOrEmpty(RemainingLabel))
			{
				return RemainingLabel;
			}

			if (!string.IsNullOrEmpty(BonusPoints) && IsBonusPointsVisible)
			{
				return BonusPoints;
			}

			return null;
		}

        /// <summary>
        /// Shows another level without a new fetch, setting the same properties as InitializeLogic.
        /// It always rebuilds the donut, even when viewing another user's badge, and leaves
        /// BadgeLevelVisible and TheBadge as they are.
        /// </summary>
        private void DoShowLevelCommand(MyBadgeLevelSdo level)
        {
            IsObtainedByUser = level.IsObtainedByUser;

            AreStatsVisibles = level.DisplayMode == BadgeDisplayMode.ProgressDetail && !IsObtainedByUser && (int) level.UserProgressPercent != 100;
            
            BadgeDescription = level.Description;
            BadgeImageUrl = level.ImageLarge;
            BadgeLevel = level.LevelLabel;
            IsCurrentUserLevel = level.IsCurrentUserLevel;
            BonusPoints = level.PointsLabel;
            IsBonusPointsVisible = level.Points > 0;
            UserProgressPercent = level.UserProgressPercent;
            LevelRarity = level.LevelRarity;
            RemainingLabel = level.RemainingLabel;
            OwnedLabel = level.OwnedLabel;
            RemainingAndBonusConcat = ConcatRemainingAndBonusText();

            var lstData = new List<DonutItem> { new DonutItem { Value = level.UserProgressPercent } };

            double invertedValue = 100 - level.UserProgressPercent;
            if (invertedValue > 0)
            {
                lstData.Add(new DonutItem { Value = invertedValue });
            }
            DonutData = lstData;
        }

        #endregion
    }
}
