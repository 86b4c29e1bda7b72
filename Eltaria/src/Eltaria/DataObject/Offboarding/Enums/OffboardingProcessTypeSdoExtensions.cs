/*
 * Decides from the offboarding type whether confirmation is by login and whether it spans
 * companies.
 */
namespace Eltaria.DataObject.Offboarding.Enums;

public static class OffboardingProcessTypeSdoExtensions
{
    /// <summary>
    /// InactiveUser always confirms by login; OutOfCompany does only when isProNetworkLogin is
    /// true.
    /// </summary>
    public static bool ConfirmByLogin(this OffboardingProcessTypeSdo type, bool isProNetworkLogin)
    {
        return (type == OffboardingProcessTypeSdo.OutOfCompany && isProNetworkLogin) ||
               type == OffboardingProcessTypeSdo.InactiveUser;
    }

    public static bool ConfirmCrossCompany(this OffboardingProcessTypeSdo type)
    {
        return type == OffboardingProcessTypeSdo.OutOfCompany;
    }
}
