/*
 * Carries the parameters for a paged statistics grid: a chart query, a category with an optional
 * parent and a subcategory, sorting and filtering lists, a page number, a bearer string and an id
 * query.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.StatsV2.Request
{
    public class GridRequest
    {
        public ChartRequest ChartRequest { get; set; }
        public TopCategoryStats Category { get; set; }
        public TopCategoryStats? ParentCategory { get; set; }
        public SubCategoryStats SubCategory { get; set; }
        public List<GridStatsListSortingSdo> SortingList { get; set; }
        public List<GridStatsListFilterSdo> FilteringList { get; set; }
        public int Page { get; set; }
        public string Bearer { get; set; }
        public string IdQuery { get; set; }

        /// <summary>
        /// Only the first filtering entry is checked. If its JsonValue is null or empty, the result
        /// is false even when later entries have values, and a null first entry also gives false.
        /// </summary>
        public bool HasSearchFilter() {
            if (FilteringList == null || !FilteringList.Any() ) {
                return false;
            }
            return !string.IsNullOrEmpty(FilteringList.FirstOrDefault()?.JsonValue);
        }
    }
}
