/*
 * Five members valued 0 to 4; UseIt is the default.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum EndingUseMethodTypeSdo
    {
        UseIt,
        Replace,
        InsertAfter,
        UseAll,
        CreateContent
    }
}
