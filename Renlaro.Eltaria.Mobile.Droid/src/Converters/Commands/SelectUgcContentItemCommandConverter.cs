/*
 * Returns a new command for a UGC content item on each conversion. The item is not read, and
 * executing the command performs no action.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands
{
    public class SelectUgcContentItemCommandConverter : MvxValueConverter<UgcContentItemViewModel, ICommand>
    {
        protected override ICommand Convert(UgcContentItemViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxCommand(() =>
            {
            });
        }
    }
}
