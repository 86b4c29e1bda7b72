/*
 * Loads the walls of fame shown on the badges screen. Initialize sets the loading flags, stops
 * early when the company parameters disable badges, and otherwise fetches a summary and then the
 * user's walls. From these it fills the front-item list, the title, the description and the theme.
 * Exceptions are passed to ManageViewModelException, and the flags are always cleared. Appearing
 * hides the bottom navigation, and clicking an item opens the badges screen for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.WallOfFame.Theme;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.WoF;


namespace Eltaria.Mobile.Core.ViewModels.Badges
{
    public class WallOfFameViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty list, so bindings get a list even when badges are disabled or loading
        /// fails.
        /// </summary>
        private List<WallOfFameFrontItem> _wallOfFames = new();
        private string _wofTitle;
        private string _wofDescription;
        private WofThemeVarsSdo _wofTheme;

        #region Overrides of BaseViewModel

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            DoViewAppeared();
        }

        #endregion

        public IMvxAsyncCommand<WallOfFameFrontItem> WOFClickedCommand => new MvxAsyncCommand<WallOfFameFrontItem>(DoWofClicked);

        public List<WallOfFameFrontItem> WallOfFames
        {
            get => _wallOfFames;
            set => SetProperty(ref _wallOfFames, value);
        }

        public string WofTitle
        {
            get => _wofTitle;
            set => SetProperty(ref _wofTitle, value);
        }

        public string WofDescription
        {
            get => _wofDescription;
            set => SetProperty(ref _wofDescription, value);
        }

        public WofThemeVarsSdo WofTheme
        {
            get => _wofTheme;
            set => SetProperty(ref _wofTheme, value);
        }

        private void DoViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        private async Task InitializeLogic()
        {
            // Both flags are set together here and cleared together on each exit path.
            IsLoading = IsBusy = true;

            // The early return is outside the try block, so it clears the flags itself.
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsBadgeEnabled)
            {
                IsLoading = IsBusy = false;
                return;
            }

            try
            {
                var wofSummary = await WallOfFameService.Instance.GetWofSummary();

                // Matches only a non-null summary whose WofCount is above 1. A count of 1, or a
                // null summary, leaves the theme unchanged at this step.
                if (wofSummary is { WofCount: > 1 })
                {
                    if (wofSummary.WofTheme is not null)
                    {
                        WofTheme = wofSummary.WofTheme.WofThemeVars;
                    }
                }

                // get wofs
                var browseWofService = await WallOfFameService.Instance.GetMyWofsAsync(CancellationToken);
                if (browseWofService is not null)
                {
                    WallOfFames = browseWofService.WallOfFames.ToViewModels().ToList();

                    WofTitle = browseWofService.WofHome?.Name;
                    WofDescription = browseWofService.WofHome?.Description;

                    // This runs after the summary step, so whenever the browse result is non-null
                    // it sets the final theme, which becomes null if WofHome or its theme is
                    // missing.
                    WofTheme = browseWofService.WofHome?.WofTheme?.WofThemeVars;
                }
            }
            catch (Exception e)
            {
                // Covers failures from either service call. Values assigned before the failure
                // stay as they are.
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = IsBusy = false;
            }
        }

        /// <summary>
        /// The clicked front item is passed as-is to the badges screen through its Navigation
        /// parameter.
        /// </summary>
        private Task DoWofClicked(WallOfFameFrontItem wof)
        {
            return NavigationService.Instance.Navigate<WallOfFameBadgesViewModel, WallOfFameBadgesViewModel.Navigation>(
                new WallOfFameBadgesViewModel.Navigation() { Wof = wof });
        }
    }
}
