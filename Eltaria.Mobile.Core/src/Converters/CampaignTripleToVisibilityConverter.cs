using Eltaria.DataObject.Campaign;

namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Visible for a Triple campaign only; invert turns it the other way.
    /// </summary>
    public static class CampaignTripleToVisibilityConverter
    {
        public static bool Convert(TypeCampaignSdo value, bool invert)
        {
            return (value == TypeCampaignSdo.Triple) != invert;
        }
    }
}
