/*
 * Extends StatsGridItemSdo with one integer count per network plus Other and Total; Total is set
 * separately and is not summed here.
 */
namespace Eltaria.DataObject.StatsV2.Summary
{
    public class AmbassadorNetworksGridItemSdo : StatsGridItemSdo
    {
        public int Facebook { get; set; }
        public int FacebookPage { get; set; }
        public int Twitter { get; set; }
        public int Linkedin { get; set; }
        public int LinkedinPage { get; set; }
        public int Other { get; set; }
        public int Total { get; set; }
    }
}
