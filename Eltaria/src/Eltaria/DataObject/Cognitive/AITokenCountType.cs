/*
 * Two counting values; Counted is 0 and so the default for unset fields.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum AITokenCountType
    {
        Counted,
        NotCounted
    }
}
