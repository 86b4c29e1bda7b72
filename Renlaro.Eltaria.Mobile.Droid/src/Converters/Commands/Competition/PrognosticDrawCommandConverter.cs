/*
 * Returns an async command that submits a prognosis with a null ParticipantId through the view
 * model's PrognosticateCommand.
 */
using System;
using System.Globalization;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.Competition;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands.Competition
{
    public class PrognosticDrawCommandConverter : MvxValueConverter<IPrognosticateViewModel, IMvxAsyncCommand>
    {
        protected override IMvxAsyncCommand Convert(IPrognosticateViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxAsyncCommand(async () =>
            {
                // The parameters are built anew on each execution, and WasAutoChangedFromScore is
                // fixed to false for this path.
                await value.PrognosticateCommand.ExecuteAsync(new PrognosticateParameters() { ParticipantId = null, WasAutoChangedFromScore = false });
            });
        }
    }
}
