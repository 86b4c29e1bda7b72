/*
 * View holder hooks for an item becoming selected and for clearing that state.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    public interface IItemTouchHelperViewHolder
    {
        void OnItemSelected();
        void OnItemClear();
    }
}
