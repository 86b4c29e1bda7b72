/*
 * Describes list filtering and sorting for newsletter configurations. A filter pairs a field with
 * a JSON-encoded value, and a sort pairs a field with a direction and a priority.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Tools.Pagination;

namespace Eltaria.DataObject.Newsletter;

public class NlConfigListFilterSdo
{
    public NlConfigListFieldSdo Field { get; set; }
    public string JsonValue { get; set; }
}

public class NlConfigListSortingSdo
{
    public NlConfigListFieldSdo Field { get; set; }
    public bool IsDescending { get; set; }
    public int Priority { get; set; }
}
