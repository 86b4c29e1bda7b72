using Eltaria.DataObject.Campaign;

namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Visible for a Double campaign only; invert turns it the other way.
    /// </summary>
    public static class CampaignDoubleToVisibilityConverter
    {
        public static bool Convert(TypeCampaignSdo value, bool invert)
        {
            return (value == TypeCampaignSdo.Double) != invert;
        }
    }
}
