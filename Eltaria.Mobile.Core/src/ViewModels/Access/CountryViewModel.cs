/*
 * Wraps a country for display, labelling it with both its display name and its native name.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.AuthAndRegister;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    public class CountryViewModel : MvxNotifyPropertyChanged
    {
        private string _name;
        public Eltaria.DataObject.AuthAndRegister.CountrySdo Country { get; }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public CountryViewModel(CountrySdo country)
        {
            // For DisplayName "Germany" and NativeName "Deutschland" this yields "Germany
            // (Deutschland)".
            Name = country.DisplayName + " (" + country.NativeName + ")";
            Country = country;
        }
    }
}
