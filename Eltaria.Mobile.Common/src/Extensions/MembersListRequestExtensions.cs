/*
 * Serializes a members-list request into one ready-made query string, returned under an
 * empty-string key instead of one entry per parameter. Page and count are always written. The
 * search term, sorting and each filter are added only when present, with bracketed keys for nested
 * values.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using System.Text;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class MembersListRequestExtensions
    {
        public static Dictionary<string,string> AsQueryParameters(this MembersListRequest request)
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append("page=" + request.Page.ToString());
            strBuilder.Append("&count=" + request.Count.ToString());

            if (!string.IsNullOrWhiteSpace(request.SearchTerm))
            {
                // Escaping keeps spaces, & or = in the search term from breaking the query.
                strBuilder.Append("&searchTerm=" + Uri.EscapeDataString(request.SearchTerm));
            }

            if (request.Sorting != null)
            {
                strBuilder.Append("&sorting[field]=" + request.Sorting.Field.ToString());
                // The flag is written with bool ToString, so as True or False.
                strBuilder.Append("&sorting[descending]=" + request.Sorting.Descending.ToString());
            }

            // Safe makes a null Filters list produce no filter entries.
            foreach (var myFilter in request.Filters.Safe())
            {
                // Example: a second filter of type 3 adds &filters[1][type]=3. The index comes
                // from IndexOf, so equal filters share the index of the first match.
                strBuilder.Append("&filters[" + request.Filters.IndexOf(myFilter).ToString() + "][type]=" + ((int)myFilter.Type).ToString());
                if (myFilter.Value != null)
                {
                    strBuilder.Append("&filters[" + request.Filters.IndexOf(myFilter).ToString() + "][value]=" + myFilter.Value);
                }
                if (myFilter.SubType != null)
                {
                    strBuilder.Append("&filters[" + request.Filters.IndexOf(myFilter).ToString() + "][subType]=" + ((int)myFilter.SubType).ToString());
                }
            }

            return new Dictionary<string, string>
            {
                { string.Empty, strBuilder.ToString() }
            };

        }
    }
}
