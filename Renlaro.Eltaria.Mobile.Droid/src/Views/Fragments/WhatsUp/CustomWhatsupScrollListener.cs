/*
 * When a horizontal list stops scrolling and can still scroll toward its end, this listener resets
 * the list's layout parameters to full width and wrap-content height.
 */
using Android.Runtime;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WhatsUp
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.whatsup.CustomWhatsupScrollListener")]
    public class CustomWhatsupScrollListener : RecyclerView.OnScrollListener
    {
        public CustomWhatsupScrollListener()
        {
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);

            if (recyclerView.CanScrollHorizontally(1))
            {
                if (newState == RecyclerView.ScrollStateIdle)
                {
                    // The cast requires the listener to be attached only to an
                    // MvxCarouselRecyclerView; any other RecyclerView throws InvalidCastException.
                    // The new parameters replace any margins or rules set before.
                    MvxCarouselRecyclerView mvxCarouselRecyclerView = (MvxCarouselRecyclerView)recyclerView;
                    var layoutParams = new RelativeLayout.LayoutParams(
                        RelativeLayout.LayoutParams.MatchParent,
                        RelativeLayout.LayoutParams.WrapContent);
                    mvxCarouselRecyclerView.LayoutParameters = layoutParams;
                }
            }
        }
    }
}
