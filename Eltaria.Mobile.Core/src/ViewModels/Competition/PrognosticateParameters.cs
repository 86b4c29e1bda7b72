/*
 * Holds an optional participant Guid and a boolean flag as plain settable properties.
 */
using System;

namespace Eltaria.Mobile.Core.ViewModels.Competition
{
    public class PrognosticateParameters
    {
        public Guid? ParticipantId { get; set; }
        public bool WasAutoChangedFromScore { get; set; }
    }
}
