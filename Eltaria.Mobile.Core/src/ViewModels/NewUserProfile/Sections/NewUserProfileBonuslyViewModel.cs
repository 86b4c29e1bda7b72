/*
 * Loads the user's rewards-program settings and point balances and exposes them as bindable
 * properties for a profile section. Initialize resets the two rule collections, then
 * InitBonuslyProfile makes two service calls in turn: the configuration call fills the limits,
 * rule lists and header content, and the points call fills the two counters. Each call's fields
 * are applied only when that response reports success. ShouldInitBonuslyView is raised only when
 * both succeed. The visit command opens an external sign-in page in the platform web browser.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Bonusly;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Eltaria.DataObject.WebAPI.ApiResponses.Bonusly;
using Eltaria.DataObject.Bonusly;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile.Sections
{
    public class NewUserProfileBonuslyViewModel : UserBase
    {
        #region :Fields

        private string _textBonuslyPointsLimit;
        private int _points;
        private int _pointsFromBonusly;
        private int _thresholdPoint;
        private string _thresholdPointStr;
        private string _endPeriodDate;
        private int _maxPoints;
        /// <summary>
        /// Each pair couples a social action with its admin configuration; this list holds the
        /// share actions and is filled by AddRange rather than replaced.
        /// </summary>
        private MvxObservableCollection<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> _socialNetworkBonuslyConfigs;
        private MvxObservableCollection<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> _othersSocialNetworkBonuslyConfigs;  
        private string _configTitle;
        private string _confidDesc;
        private string _configBonuslyLabel;
        private string _configButtonLabel;
        private string _configImageUrl;
        private bool _shouldInitBonuslyView;
        #endregion

        #region :Helper
        public string BonuslyGreenHexa => "#28d87a";

        public string BonuslyGreenLighterHexa => "#d3f7e2";
        public string BonuslyPurpleHexa => "#a392fa";
        public string BonuslyPurpleLighterHexa => "#dad2fd";
        #endregion

        #region :Commands
        /// <summary>
        /// A new command instance is built on every read of this property.
        /// </summary>
        public IMvxAsyncCommand VisiteBonuslyCommand => new MvxAsyncCommand(DoVisiteBonusly);
        #endregion

        #region :Properties
        public string TextBonuslyTitle => EmbeddedResources.User.TxtBonuslyTitle;
        public string TextBonuslyPointsTitle => EmbeddedResources.User.TextBonuslyPointsTitle;
        public string TextPoints => EmbeddedResources.User.TextPoints;
        public string TextBonuslyPointsWon => EmbeddedResources.User.TextBonuslyPointsWon;
        public string TextBonuslyRulesTitle => EmbeddedResources.User.TextBonuslyRulesTitle;
        public string TextBonuslyPointsRedeemable => EmbeddedResources.User.TextBonuslyPointsRedeemable;
        public string AsteriskDesc => EmbeddedResources.User.BonuslyAsteriskLabel;
        /// <summary>
        /// This heading and the one below are literal strings, unlike the other labels, which are
        /// read from EmbeddedResources.User.
        /// </summary>
        public string TextBonuslyOthersRulesTitle => "### Autres actions";

        public string TextBonuslyFirstsRulesTitle => "### Actions de partage";

        /// <summary>
        /// Derived from the contents of OthersSocialNetworkBonuslyConfigs, so it has no backing
        /// field and the view learns of changes only through explicit RaisePropertyChanged calls.
        /// </summary>
        public bool ShowOthersConfigsRulesSection
        {
            get
            {
                return OthersSocialNetworkBonuslyConfigs.Any();
            }
        }
        public string TextBonuslyPointsLimit
        {
            get => _textBonuslyPointsLimit;
            set => SetProperty(ref _textBonuslyPointsLimit, value);
        }
        public int Points
        {
            get => _points;
            // Unlike the SetProperty-based properties, this setter raises PropertyChanged on every
            // assignment, even when the value is unchanged.
            set
            {
                _points = value;
                RaisePropertyChanged(() => Points);
            }
        }

        public int PointsFromBonusly
        {
            get => _pointsFromBonusly;
            set
            {
                SetProperty(ref _pointsFromBonusly, value);
            }
        }
        public int ThresholdPoint
        {
            get => _thresholdPoint;
            set => SetProperty(ref _thresholdPoint, value);
        }

        public string ThresholdPointStr
        {
            get => _thresholdPointStr;
            set => SetProperty(ref _thresholdPointStr, value);
        }
        public string EndPeriodDate
        {
            get => _endPeriodDate;
            set => SetProperty(ref _endPeriodDate, value);
        }

        public int MaxPoints
        {
            get => _maxPoints;
            set => SetProperty(ref _maxPoints, value);
        }
        public MvxObservableCollection<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> SocialNetworkBonuslyConfigs
        {
            get => _socialNetworkBonuslyConfigs;
            set => SetProperty(ref _socialNetworkBonuslyConfigs, value);
        }

        public MvxObservableCollection<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> OthersSocialNetworkBonuslyConfigs
        {
            get => _othersSocialNetworkBonuslyConfigs;
            // Replacing the list also notifies ShowOthersConfigsRulesSection, because that flag is
            // computed from the list.
            set
            {
                _othersSocialNetworkBonuslyConfigs = value;
                RaisePropertyChanged(() => OthersSocialNetworkBonuslyConfigs);
                RaisePropertyChanged(() => ShowOthersConfigsRulesSection);
            }
        }

        public string ConfigTitle
        {
            get => _configTitle;
            set => SetProperty(ref _configTitle, value);
        }

        public string ConfidDesc
        {
            get => _confidDesc;
            set => SetProperty(ref _confidDesc, value);
        }

        public string ConfigBonuslyLabel
        {
            get => _configBonuslyLabel;
            set => SetProperty(ref _configBonuslyLabel, value);
        }

        public string ConfigButtonLabel
        {
            get => _configButtonLabel;
            set => SetProperty(ref _configButtonLabel, value);
        }

        public string ConfigImageUrl
        {
            get => _configImageUrl;
            set => SetProperty(ref _configImageUrl, value);
        }

        public bool ShouldInitBonuslyView
        {
            get => _shouldInitBonuslyView;
            set
            {
                _shouldInitBonuslyView = value;
                RaisePropertyChanged(() => ShouldInitBonuslyView);
            }
        }
        #endregion
        public override Task Initialize() => InitializeLogic();

        /// <summary>
        /// Any exception from loading is passed to ManageViewModelException. The finally block
        /// clears IsBusy and IsLoading whether loading succeeds or fails.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                IsBusy = IsLoading = true;

                // The collections are recreated before loading because InitBonuslyProfile appends
                // to them with AddRange and never assigns them.
                SocialNetworkBonuslyConfigs = new MvxObservableCollection<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>>();
                OthersSocialNetworkBonuslyConfigs = new MvxObservableCollection<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>>();

                await InitBonuslyProfile();

                IsBusy = IsLoading = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = IsLoading = false;
            }
        }

        private async Task InitBonuslyProfile()
        {
            var bonuslyConfig = await BonusLyService.Instance.GetBonusLyUserProfileConfig();
            // If the configuration call fails, every configuration property keeps its previous
            // value, and the points call still runs.
            if (bonuslyConfig.Success)
            {
                MaxPoints = bonuslyConfig.MaxPoint;
                ThresholdPoint = bonuslyConfig.ThresholdPoint;
                // Builds display strings from the numbers. For example, ThresholdPoint 500 gives
                // "500*", and MaxPoints 1000 gives "/1000".
                ThresholdPointStr = ThresholdPoint + "*";
                TextBonuslyPointsLimit = "/" + MaxPoints;
                SocialNetworkBonuslyConfigs.AddRange(bonuslyConfig.SocialNetworkBonuslyConfigs.ToList());
                OthersSocialNetworkBonuslyConfigs.AddRange(bonuslyConfig.OtherNetworkBonuslyConfigs.ToList());
                // AddRange bypasses the OthersSocialNetworkBonuslyConfigs setter, so the derived
                // section flag has to be notified here by hand.
                RaisePropertyChanged(() => ShowOthersConfigsRulesSection);

                ConfigTitle = bonuslyConfig.ConfigsDescriptions.Name;
                ConfidDesc = bonuslyConfig.ConfigsDescriptions.Description;
                ConfigButtonLabel = bonuslyConfig.ConfigsDescriptions.ActionButton;
                // When the configuration carries a short image id, the URL is resolved through the
                // CDN service at Desktop size; otherwise the service's default image is used.
                if (!string.IsNullOrEmpty(bonuslyConfig.ConfigsDescriptions.ImageShort))
                {
                    ConfigImageUrl = ImageCdnService.GetMediaUrlFromShortId(bonuslyConfig.ConfigsDescriptions.ImageShort, Eltaria.DataObject.Media.MediaSize.Desktop);
                }
                else {
                    ConfigImageUrl = ImageCdnService.Instance.GetBonuslyDefaultImage();
                }
            }
            var bonuslyPoint = await BonusLyService.Instance.GetUserPoints();
            if (bonuslyPoint.Success)
            {
                // The two counters come from separate fields of the response: points from the
                // rewards program and points from the Eltaria side.
                PointsFromBonusly = bonuslyPoint.PointsFromBonusly;
                Points = bonuslyPoint.PointsFromEltaria;
            }

            // The view is flagged ready only when both calls succeed. A failure in either leaves
            // ShouldInitBonuslyView at its prior value.
            if (bonuslyConfig.Success && bonuslyPoint.Success)
            {
                ShouldInitBonuslyView = true;
            }
        }

        /// <summary>
        /// Opening the page is synchronous, so the method returns a completed task to fit the async
        /// command signature.
        /// </summary>
        private Task DoVisiteBonusly()
        {
            XService.Instance.WebBrowser.ShowWebPage("https://bonus.ly/users/sign_in_start");
            return Task.CompletedTask;
        }
        /// <summary>
        /// Closing is delegated to the shared navigation service with this view model.
        /// </summary>
        public override Task Close() => NavigationService.Instance.Close(this);
    }
}
