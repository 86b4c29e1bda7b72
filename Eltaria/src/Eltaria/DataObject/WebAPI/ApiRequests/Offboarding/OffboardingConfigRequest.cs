/*
 * Switches offboarding on or off and picks how often it runs and which process type applies.
 */
using Eltaria.DataObject.Offboarding.Enums;
namespace Eltaria.DataObject.WebAPI.ApiRequests.Offboarding
{
    public class OffboardingConfigRequest
    {
        public bool IsEnabled { get; set; }

        public OffboardingProcessFrequencySdo Frequency { get; set; }

        public OffboardingProcessTypeSdo Type { get; set; }
    }
}
