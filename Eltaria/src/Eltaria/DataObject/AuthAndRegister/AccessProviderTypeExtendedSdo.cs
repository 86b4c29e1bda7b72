/*
 * Wraps an access provider type with optional extra string data; the constructor leaves
 * DataExtended null when no data is passed.
 */
namespace Eltaria.DataObject.AuthAndRegister
{
    public class AccessProviderTypeExtendedSdo
    {
        public AccessProviderTypeExtendedSdo(AccessProviderTypeSdo provider, string dataExtended = null)
        {
            Type = provider;
            DataExtended = dataExtended;
        }

        public AccessProviderTypeSdo Type { get; set; }
        public string DataExtended { get; set; }
    }
}
