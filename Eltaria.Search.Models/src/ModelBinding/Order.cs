/*
 * Lists the sort orders for search results; SearchRequestModelBinding defaults to RelevanceDesc.
 */
namespace Eltaria.Search.Models.ModelBinding
{
    public enum Order
    {
        PublishDateAsc,
        PublishDateDesc,
        RelevanceAsc,
        RelevanceDesc,
        UpdateDateAsc,
        UpdateDateDesc
    }
}
