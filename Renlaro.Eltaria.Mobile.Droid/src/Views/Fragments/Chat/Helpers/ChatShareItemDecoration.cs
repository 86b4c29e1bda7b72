/*
 * Adds top and bottom spacing around sent-image and link-preview rows of a RecyclerView. Other
 * view types get no offsets from this decoration.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Helpers
{
    public class ChatShareItemDecoration : RecyclerView.ItemDecoration
    {
        private int _topSpacing;
        private int _bottomSpacing;

        public ChatShareItemDecoration(int topSpacing, int bottomSpacing)
        {
            _topSpacing = topSpacing;
            _bottomSpacing = bottomSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // The adapter's view types are layout resource ids, so the switch below matches rows
            // by the layout they were inflated from.
            var viewHolderType = parent.GetAdapter().GetItemViewType(parent.GetChildAdapterPosition(view));

            // Both cases apply the same spacing and any other type leaves outRect untouched.
            switch (viewHolderType)
            {
                case Resource.Layout.Holder_chat_share_message_sent_image:
                    {
                        outRect.Top = _topSpacing;
                        outRect.Bottom = _bottomSpacing;
                        break;
                    }

                case Resource.Layout.Holder_chat_share_link_preview:
                    {
                        outRect.Top = _topSpacing;
                        outRect.Bottom = _bottomSpacing;
                        break;
                    }
            }
        }
    }
}
