/*
 * Builds the texts for a forest statistics header and opens the forest web page on command. The
 * constructor turns the stats into display strings once and picks wording from isOurForest. The
 * label getters read the stored stats on each access to choose singular or plural text. The
 * command opens the stored URL in the browser service.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Forest;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.EmbeddedResources;
using System;

namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    public class MyTreesHeaderViewModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// A new MvxCommand is created on each read of this property.
        /// </summary>
        public IMvxCommand ShowForestCommand => new MvxCommand(DoShowForest);

        /// <summary>
        /// Plural only for a count above 1: 2 trees gives the plural label, while 1 or 0 gives the
        /// singular one.
        /// </summary>
        public string TreesPlantedLabel
        {
            get
            {
                if (_forestStats.TreesPlanted > 1)
                {
                    return ForestStrings.TxtMyTreesHeaderPlantedTreesPluralLabel;
                }

                return ForestStrings.TxtMyTreesHeaderPlantedTreesLabel;
            }
        }

        /// <summary>
        /// The same rule holds for fractions: 1.5 tons gives the plural label, 0.8 or exactly 1 the
        /// singular one.
        /// </summary>
        public string Co2TonsLabel
        {
            get
            {
                if (_forestStats.CO2Tons > 1)
                {
                    return ForestStrings.TxtMyTreesHeaderCO2PluralLabel;
                }

                return ForestStrings.TxtMyTreesHeaderCO2Label;
            }
        }

        public string DistinctSpeciesLabel
        {
            get
            {
                if (_forestStats.DistinctSpeciesPlanted > 1)
                {
                    return ForestStrings.TxtMyTreesHeaderSpeciesPluralLabel;
                }

                return ForestStrings.TxtMyTreesHeaderSpeciesLabel;
            }
        }

        private string _co2Tons;
        public string Co2Tons
        {
            get => _co2Tons;
            set => SetProperty(ref _co2Tons, value);
        }

        private string _thanksToLabel;
        public string ThanksToLabel
        {
            get => _thanksToLabel;
            set => SetProperty(ref _thanksToLabel, value);
        }
        
        private string _treesPlanted;
        public string TreesPlanted
        {
            get => _treesPlanted;
            set => SetProperty(ref _treesPlanted, value);
        }

        private string _distinctSpecies;
        public string DistinctSpecies
        {
            get => _distinctSpecies;
            set => SetProperty(ref _distinctSpecies, value);
        }

        private string _showForestLabel;
        public string ShowForestLabel
        {
            get => _showForestLabel;
            set => SetProperty(ref _showForestLabel, value);
        }

        private string _changeDatasBtnLabel;
        public string ChangeDatasBtnLabel
        {
            get => _changeDatasBtnLabel;
            set => SetProperty(ref _changeDatasBtnLabel, value);
        }

        /// <summary>
        /// Both fields are readonly, so the computed labels never change after construction and
        /// raise no change notifications.
        /// </summary>
        private readonly string _forestUrl;
        private readonly ForestStatsSdo _forestStats;
        public MyTreesHeaderViewModel(ForestStatsSdo forestStats, string forestUrl, bool isOurForest)
        {
            _forestStats = forestStats;
            Co2Tons = forestStats.CO2Tons.ToString();
            ThanksToLabel = isOurForest ? ForestStrings.TxtMyTreesHeaderThanksToUsLabel : ForestStrings.TxtMyTreesHeaderThanksToMeLabel;
            TreesPlanted = forestStats.TreesPlanted.ToString();
            DistinctSpecies = forestStats.DistinctSpeciesPlanted.ToString();
            // When isOurForest is true, the button takes the MyTrees text and the website label
            // takes the OurForest text; when it is false, the reverse.
            ChangeDatasBtnLabel = isOurForest ? ForestStrings.TxtMyTreesHeaderBtn : ForestStrings.TxtOurForestHeaderBtn;
            _forestUrl = forestUrl;
            ShowForestLabel = isOurForest ? ForestStrings.TxtOurForestHeaderWebsiteLabel : ForestStrings.TxtMyTreesHeaderWebsiteLabel;
        }

        private void DoShowForest()
        {
            // Any failure to open the page is logged rather than thrown, so the command never
            // raises an exception.
            try
            {
                XService.Instance.WebBrowser.ShowWebPage(_forestUrl);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
