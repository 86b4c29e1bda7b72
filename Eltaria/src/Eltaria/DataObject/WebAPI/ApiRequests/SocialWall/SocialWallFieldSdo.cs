/*
 * Four values, numbered by position: WidgetType is 0, LayoutMode 1, Title 2, LastUpdate 3.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialWall
{
    public enum SocialWallFieldSdo
    {
        WidgetType, LayoutMode, Title, LastUpdate
    }
}
