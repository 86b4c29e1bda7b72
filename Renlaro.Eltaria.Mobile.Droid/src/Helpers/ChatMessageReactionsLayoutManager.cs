/*
 * A grid layout manager with a fixed three spans, built from a context alone.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class ChatMessageReactionsLayoutManager : GridLayoutManager
    {
        public ChatMessageReactionsLayoutManager(Context context) : base(context, 3)
        {
        }
    }
}
