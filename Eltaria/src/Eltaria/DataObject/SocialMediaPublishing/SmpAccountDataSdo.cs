/*
 * Describes the account a publishing item targets; SmpItemSdo.CanHavePostStats checks
 * IsCompanyPage for facebook and linkedin.
 */
namespace Eltaria.DataObject.SocialMediaPublishing
{
    public class SmpAccountDataSdo
    {
        public SmpAccountDataSdo()
        {
        }

        public string Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Image { get; set; }
        public bool IsCompanyPage { get; set; }
    }
}
