/*
 * A RecyclerView from MvvmCross that adds a spacing item decoration in each of its constructors
 * that take a Context. Both decoration arguments are 5 dp converted to pixels with the screen
 * density.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// Registering the Java name allows layouts to declare this view directly.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.MvxChatMessageReactionsDetailRecyclerView")]
    public class MvxChatMessageReactionsDetailRecyclerView: MvxRecyclerView
    {
        public MvxChatMessageReactionsDetailRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Each of the three Context constructors adds the same decoration, so the spacing
            // applies however the view is created from code or XML. At density 3.0, both values
            // are 15 px.
            AddItemDecoration(new ChatMessageReactionsDetailItemDecoration((int)(5 * context.Resources.DisplayMetrics.Density), (int)(5 * context.Resources.DisplayMetrics.Density)));
        }

        public MvxChatMessageReactionsDetailRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            AddItemDecoration(new ChatMessageReactionsDetailItemDecoration((int)(5 * context.Resources.DisplayMetrics.Density), (int)(5 * context.Resources.DisplayMetrics.Density)));
        }

        public MvxChatMessageReactionsDetailRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle, adapter)
        {
            AddItemDecoration(new ChatMessageReactionsDetailItemDecoration((int)(5 * context.Resources.DisplayMetrics.Density), (int)(5 * context.Resources.DisplayMetrics.Density)));
        }

        /// <summary>
        /// Used by the runtime for an existing Java object; no decoration is added on this path.
        /// </summary>
        protected MvxChatMessageReactionsDetailRecyclerView(System.IntPtr javaReference,JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
