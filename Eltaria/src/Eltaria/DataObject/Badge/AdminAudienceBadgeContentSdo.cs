/*
 * Carries one culture's badge name for an admin audience badge view, with a flag for the default
 * culture.
 */
namespace Eltaria.DataObject.Badge
{
    public class AdminAudienceBadgeContentSdo
    {
        public string Culture { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
    }
}
