/*
 * Three alignments; Left is 0, so an unset value reads Left.
 */
namespace Eltaria.DataObject.Common
{
    public enum TextAlignementSdo
    {
        Left,
        Center,
        Right
    }
}
