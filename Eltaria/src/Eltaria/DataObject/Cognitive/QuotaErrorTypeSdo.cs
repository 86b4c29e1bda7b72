/*
 * Eight quota errors numbered in order: values 0 to 3 name sharing limits, 4 to 7 name admin
 * limits.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum QuotaErrorTypeSdo
    {
        DailyGeneratedContentSharingPerUser,
        DailyGeneratedContentSharingPerCompany,
        MonthlyGeneratedContentSharingPerCompany,
        MonthlyGeneratedTokenSharing,

        /// <summary>
        /// The first admin entry is 4; the blank line does not affect numbering.
        /// </summary>
        DailyGeneratedContentAdminPerAdmin,
        DailyGeneratedContentAdminPerCompany,
        MonthlyGeneratedContentAdminPerCompany,
        MonthlyGeneratedTokenAdmin
    }
}
