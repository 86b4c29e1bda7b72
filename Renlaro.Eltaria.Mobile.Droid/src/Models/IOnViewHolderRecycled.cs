/*
 * Hook for an object to react when its view holder is recycled.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Models
{
    public interface IOnViewHolderRecycled
    {
        void OnRecycled();
    }
}
