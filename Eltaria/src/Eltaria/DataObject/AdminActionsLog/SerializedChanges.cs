/*
 * Untyped before and after snapshots of a changed object.
 */
namespace Eltaria.DataObject.AdminActionsLog
{
    public class SerializedChanges
    {
        public object ObjectBefore { get; set; }
        public object ObjectAfter { get; set; }
    }
}
