/*
 * Report of a whitelist import: the email count and four per-category results. Each result counts
 * as successful only when its count is zero.
 */
namespace Eltaria.DataObject.WhitelistedUsers
{
    public class WhitelistedUserImportReportSdo
    {
    
        public WhitelistedUserImportReportSdo(int emailCount)
        {
            EmailCount = emailCount;
        }

        public int EmailCount { get; set; }

        public WhitelistedUserImportResultSdo NewEmailResult { get; set; }

        public WhitelistedUserImportResultSdo MissingEmailResult { get; set; }

        public WhitelistedUserImportResultSdo DisabledEmailResult { get; set; }

        public WhitelistedUserImportResultSdo NoChangeEmailResult { get; set; }

        /// <summary>
        /// Reads all four results, so all must be non-null. A single new email makes NewEmailResult
        /// fail, which makes the whole report unsuccessful.
        /// </summary>
        public bool IsSuccessful()
        {
            return NewEmailResult.Success && MissingEmailResult.Success && DisabledEmailResult.Success && NoChangeEmailResult.Success;
        }
    }

    public class WhitelistedUserImportResultSdo
    {
        public int Count { get; set; }
        public bool Success { get; set; }
        public WhitelistedUserImportResultSdo(int count)
        {
            Count = count;
            // Success is computed once from count here; changing Count later does not update it.
            Success = count == 0;
        }
    }

}
