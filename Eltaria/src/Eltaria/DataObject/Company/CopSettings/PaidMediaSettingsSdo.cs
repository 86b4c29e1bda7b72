/*
 * Holds a currency string and one price per social network as doubles; nothing ties the prices to
 * the currency or checks their range.
 */
namespace Eltaria.DataObject.Company.CopSettings
{
    public class PaidMediaSettingsSdo
    {
        public string Currency { get; set; }
        public double FbPrice { get; set; }
        public double LkPrice { get; set; }
        public double TwPrice { get; set; }
        public double XiPrice { get; set; }
        public double VkPrice { get; set; }
    }
}
