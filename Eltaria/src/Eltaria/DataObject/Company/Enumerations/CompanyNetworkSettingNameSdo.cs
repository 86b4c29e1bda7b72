/*
 * Setting names numbered from 0; None is 0, so an unset name reads None, and NetworkClientSecret
 * is 7.
 */
namespace Eltaria.DataObject.Company.Enumerations
{
    public enum CompanyNetworkSettingNameSdo
    {
        None,
        EndorsementTagValue,
        EndorsementConfigType,
        NetworkToken,
        NetworkRefreshToken,
        NetworkTokenExpiration,
        NetworkClientId,
        NetworkClientSecret
    }
}
