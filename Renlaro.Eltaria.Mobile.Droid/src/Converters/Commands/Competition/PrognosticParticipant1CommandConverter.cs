/*
 * Returns an async command that submits a prognosis for the first participant through the view
 * model's PrognosticateCommand.
 */
using System;
using System.Globalization;
using MvvmCross.Commands;
using MvvmCross.Converters;
using Eltaria.Mobile.Core.ViewModels.Competition;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Commands.Competition
{
    public class PrognosticParticipant1CommandConverter : MvxValueConverter<IPrognosticateViewModel, IMvxAsyncCommand>
    {
        protected override IMvxAsyncCommand Convert(IPrognosticateViewModel value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new MvxAsyncCommand(async () =>
            {
                // Participant1Id is read when the command executes, so a later change on the view
                // model is picked up without rebinding; WasAutoChangedFromScore stays false.
                await value.PrognosticateCommand.ExecuteAsync(new PrognosticateParameters() { ParticipantId = value.Participant1Id, WasAutoChangedFromScore = false });
            });
        }
    }
}
