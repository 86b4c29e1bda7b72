/*
 * Adds vertical space around each comment row, equal to five times the screen density above and
 * below.
 */
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models
{
    public class PostDetailCommentsItemDecoration : RecyclerView.ItemDecoration
    {   
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {            
            // The density is truncated to an integer. For example, 2.75 becomes 2, which gives 10
            // px above and 10 px below.
            var density = (int)view.Context.Resources.DisplayMetrics.Density;

            outRect.Top = (5 * density);
            outRect.Bottom = (5 * density);
        }
    }

}
