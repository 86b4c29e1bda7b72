/*
 * Returns a command that asks the share-link step view model to remove its image. It passes the
 * ImageFile read when the command executes, rather than at binding.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands.Ugc
{
    public class ShareLinkRemoveImageCommandConverter : MvxValueConverter<ShareLinkStep1ViewModel, ICommand>
    {
        protected override ICommand Convert(ShareLinkStep1ViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxCommand(()=>
            {
               value.RemoveImageCommand.Execute(value.ImageFile);
            });
        }
    }
}
