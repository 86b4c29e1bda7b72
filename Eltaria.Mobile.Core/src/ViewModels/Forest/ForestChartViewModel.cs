/*
 * Turns a forest timeline into two lists of label/value pairs for charting, one for CO2 offset and
 * one for trees planted. The constructor walks each timeline once and keeps the entry order. Each
 * entry must be indexable, with a string at index 0 and a number at index 1.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Forest;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    public class ForestChartViewModel : MvxNotifyPropertyChanged
    {
        private List<KeyValuePair<string, double>> _cO2Values;
        public List<KeyValuePair<string, double>> CO2Values
        {
            get => _cO2Values;
            set => SetProperty(ref _cO2Values, value);
        }

        private List<KeyValuePair<string, long>> _treesPlantedValues;
        public List<KeyValuePair<string, long>> TreesPlantedValues
        {
            get => _treesPlantedValues;
            set => SetProperty(ref _treesPlantedValues, value);
        }

        public ForestChartViewModel(ForestTimelineSdo timeline)
        {
            CO2Values = new List<KeyValuePair<string, double>>();
            // The casts unbox, so element 1 must be a boxed double here (and a boxed long below);
            // any other numeric type throws InvalidCastException.
            foreach (var cO2Item in timeline.CO2OffsetTimeline)
            {
                var cO2Value = new KeyValuePair<string, double>((string)cO2Item[0], (double)cO2Item[1]);
                CO2Values.Add(cO2Value);
            }

            // A null timeline list throws here, partway through construction.
            TreesPlantedValues = new List<KeyValuePair<string, long>>();
            foreach (var treesPlantedTimeline in timeline.TreesPlantedTimeline)
            {
                var treesPlantedValue = new KeyValuePair<string, long>((string)treesPlantedTimeline[0], (long)treesPlantedTimeline[1]);
                TreesPlantedValues.Add(treesPlantedValue);
            }
        }
    }
}
