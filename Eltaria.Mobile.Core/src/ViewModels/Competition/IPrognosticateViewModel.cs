/*
 * Exposes an async prognosticate command that takes parameters, and the ids of the two
 * participants it concerns.
 */
using MvvmCross.Commands;
using System;

namespace Eltaria.Mobile.Core.ViewModels.Competition
{
    public interface IPrognosticateViewModel
    {
        IMvxAsyncCommand<PrognosticateParameters> PrognosticateCommand { get; }
        Guid Participant1Id { get; set; }
        Guid Participant2Id { get; set; }
    }
}
