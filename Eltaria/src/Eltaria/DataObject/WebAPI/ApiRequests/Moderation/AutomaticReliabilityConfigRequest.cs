/*
 * Holds an on/off flag and a threshold; IsValid accepts only thresholds from 2 to 10 inclusive.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Moderation
{
    public class AutomaticReliabilityConfigRequest
    {
        public bool IsEnabled { get; set; }

        public int Threshold { get; set; }

        public bool IsValid()
        {
            return Threshold >= 2 && Threshold <= 10;
        }
    }
}
