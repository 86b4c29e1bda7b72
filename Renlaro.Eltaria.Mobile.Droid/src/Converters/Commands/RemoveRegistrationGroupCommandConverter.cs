/*
 * Returns a command that asks the selected group's parent view model to remove that group. It
 * passes the Group rather than the wrapper.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands
{
    public class RemoveRegistrationGroupCommandConverter : MvxValueConverter<SelectedRegistrationGroupViewModel, ICommand>
    {
        protected override ICommand Convert(SelectedRegistrationGroupViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxCommand(() =>
            {
                // Parent and Group are both read when the command executes, not captured at
                // conversion.
                value.Parent.RemoveGroupCommand.Execute(value.Group);
            });
        }
    }
}
