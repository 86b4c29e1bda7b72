/*
 * Widget kinds: Widget 0, Tv 1, by declaration order.
 */
namespace Eltaria.DataObject.SocialWall.Widget
{
    public enum WidgetTypeSdo
    {
        Widget,
        Tv
    }
}
