/*
 * Identifies the items of the text editor toolbar, from inline styles such as Bold to links, text
 * colour and paragraph formatting.
 */
namespace Eltaria.Mobile.Core.TEditor.API
{
    public enum ToolbarItemType
    {
        Bold,
        Italic,
        SubSuperScript,
        StrikeThrough,
        Underline,
        RemoveFormat,
        Justify,
        HTitle,
        List,
        Indentation,
        Link,
        UndoRedo,
        TextColor,
        Paragraph,
    }
}
