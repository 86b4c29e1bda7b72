/*
 * Receives click and long-click events for a view, together with its position.
 */
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public interface IClickListener
    {
        void OnClick(View view, int position);

        void OnLongClick(View view, int position);
    }   
}
