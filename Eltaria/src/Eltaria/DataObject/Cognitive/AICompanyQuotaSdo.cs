/*
 * Holds a company's generative-content quotas as paired limit and usage counters, split into daily
 * and monthly and into sharing and admin use, plus per-user and per-admin daily limits and the
 * reset day. Token counters exist only at monthly scale, and nothing in this class compares usage
 * with limits.
 */
namespace Eltaria.DataObject.Cognitive;

public class AICompanyQuotaSdo
{
    public int AIDailyGeneratedContentSharingPerUserLimit { get; set; }
    public int AIDailyGeneratedContentAdminPerAdminLimit { get; set; }
    public int AIDailyGeneratedContentSharingUsage { get; set; }
    public int AIDailyGeneratedContentSharingLimit { get; set; }
    public int AIDailyGeneratedContentAdminUsage { get; set; }
    public int AIDailyGeneratedContentAdminLimit { get; set; }
    public int AIMonthlyGeneratedContentSharingLimit { get; set; }
    public int AIMonthlyGeneratedContentSharingUsage { get; set; }
    public int AIMonthlyGeneratedContentAdminLimit { get; set; }
    public int AIMonthlyGeneratedContentAdminUsage { get; set; }
    public int AIMonthlyGeneratedTokenSharingLimit { get; set; }
    public int AIMonthlyGeneratedTokenSharingUsage { get; set; }
    public int AIMonthlyGeneratedTokenAdminLimit { get; set; }
    public int AIMonthlyGeneratedTokenAdminUsage { get; set; }
    public DateTime DayForUsageReset { get; set; }
}
