/*
 * Values are set explicitly: RejectAll is -1, None is 0, and 1 is unused.
 */
namespace Renlaro.ZalreTix.Entities.Company
{
    public enum CompanyAccessConstraintTypeSdo
    {
        RejectAll = -1,
        None = 0,
        RestrictiveList = 2,
        ExceptionsList = 3
    }
}
