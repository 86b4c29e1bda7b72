/*
 * Shows a view only when the bound filter collection holds at least one FilterViewModel; a null or
 * empty collection collapses it.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.Wall;
using System.Collections.ObjectModel;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class FiltersToVisibilityConverter :
        MvxBaseVisibilityValueConverter<ObservableCollection<FilterViewModel>>
    {
        protected override MvxVisibility Convert(ObservableCollection<FilterViewModel> value, object parameter, CultureInfo culture)
        {
            // The null test comes first, so Any() is never called on a null collection, and Any()
            // stops at the first element it finds.
            return (value == null || !value.Any()) ? MvxVisibility.Collapsed : MvxVisibility.Visible;
        }
    }
}
