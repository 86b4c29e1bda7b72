/*
 * Returns a command that asks the parent view model to remove this selected channel, passing the
 * wrapper itself as the argument.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands
{
    public class RemoveSelectedChannelCommandConverter : MvxValueConverter<SelectedChannelViewModel, ICommand>
    {
        protected override ICommand Convert(SelectedChannelViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxCommand(() =>
            {
                // ParentViewModel is read when the command runs, so it follows a parent reassigned
                // after binding.
                value.ParentViewModel.RemoveSelectedChannelCommand.Execute(value);
            });
        }
    }
}
