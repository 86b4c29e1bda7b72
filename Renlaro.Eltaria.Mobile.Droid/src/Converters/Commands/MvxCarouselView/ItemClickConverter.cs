/*
 * Returns an async command that hands a carousel item's wrapped ViewModel to the item's own
 * ItemClick command.
 */
using System;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Carousel;
using MvvmCross.Commands;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands.MvxCarouselView
{
    public class ItemClickConverter : MvxValueConverter<IMvxCarouselItemViewModel>
    {
        protected override object Convert(IMvxCarouselItemViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
           return new MvxAsyncCommand(async () =>
           {
               // ItemClick is looked up when the command runs, so a reassignment made after
               // binding takes effect.
               await value?.ItemClick?.ExecuteAsync(value.ViewModel);
           });
        }
    }
}
