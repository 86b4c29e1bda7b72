/*
 * Failures when joining a company; Unknown is the default zero value.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums
{
    public enum JoinCompanyError
    {
        Unknown, InvalidOrExpiredKey, UserMismatch, InvalidSelectedMandatoryGroups, InvalidSelectedMandatoryCountryCode, InvalidMandatoryFieldSettings
    }
}
