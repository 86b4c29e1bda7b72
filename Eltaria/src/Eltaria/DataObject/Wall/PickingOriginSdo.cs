/*
 * Origin of a wall pick: newsletter 0 or campaign 1.
 */
namespace Eltaria.DataObject.Wall
{
    public enum PickingOriginSdo
    {
        newsletter = 0, 
        campaign = 1
    }
}
