/*
 * Adapter hooks for moving an item between two positions and dismissing one.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    public interface IItemTouchHelperAdapter
    {
        bool OnItemMove(int fromPosition, int toPosition);
        void OnItemDismiss(int position);
    }
}
