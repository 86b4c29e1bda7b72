/*
 * Carries a company's identity and display data as plain settable properties with no logic; a Guid
 * Id plus unchecked strings.
 */
namespace Eltaria.DataObject.Company
{
    public class CompanySdo
    {
        public System.Guid Id { get; set; }
        public string NetworkPermalink { get; set; }
        public string Permalink { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
        public string CompanyUrl { get; set; }
        public string PlatformName { get; set; }
    }
}
