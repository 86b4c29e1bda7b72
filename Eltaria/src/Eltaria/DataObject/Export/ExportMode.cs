/*
 * Two export granularities; Day is 0 and the default.
 */
namespace Eltaria.DataObject.Export
{
    public enum ExportMode
    {
        Day,
        Month,
    }
}
