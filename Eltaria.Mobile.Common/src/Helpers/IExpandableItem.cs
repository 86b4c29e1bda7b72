/*
 * Lets an item report, read-only, whether it can be expanded.
 */
namespace Eltaria.Mobile.Common.Helpers
{
    public interface IExpandableItem
    {
        bool IsExpandable { get; }
    }
}
