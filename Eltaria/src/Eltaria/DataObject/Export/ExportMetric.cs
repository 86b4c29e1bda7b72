/*
 * Seven export metrics valued 0 to 6; Action is the default.
 */
namespace Eltaria.DataObject.Export
{
    public enum ExportMetric
    {
        Action,
        Widget,
        Activity,
        Hit,
        Lead,
        Tree,
        Post
    }
}
