/*
 * Describes a country by its code, display name and native name, with a flag for whether it is
 * visible.
 */
namespace Eltaria.DataObject.AuthAndRegister
{
    public class CountrySdo
    {
        public string Code { get; set; }
        public bool Visible { get; set; }
        public string DisplayName { get; set; }
        public string NativeName { get; set; }
    }
}
