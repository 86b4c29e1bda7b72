/*
 * Four export states; Requested is 0 and Unvalidated is 3.
 */
namespace Eltaria.DataObject.Export
{
    public enum ExportState
    {
        Requested,
        Ongoing,
        Finished,
        Unvalidated
    }
}
