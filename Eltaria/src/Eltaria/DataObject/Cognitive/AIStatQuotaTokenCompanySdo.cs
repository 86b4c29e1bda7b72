/*
 * Holds end-user and power-user token limits; the only constructor requires both defaults, which
 * stay settable afterwards.
 */
namespace Eltaria.DataObject.Cognitive;

public class AIStatQuotaTokenCompanySdo
{
    public AIStatQuotaTokenCompanySdo(int defaultLimitTokenEndUser, int defaultLimitTokenPowerUser)
    {
        LimitTokenEndUser = defaultLimitTokenEndUser;
        LimitTokenPowerUser = defaultLimitTokenPowerUser;
    }

    public int LimitTokenEndUser { get; set; }
    public int LimitTokenPowerUser { get; set; }
}
