/*
 * Hosts one carousel page by inflating the shared item frame, inflating the layout named by
 * ItemTemplateId into its ContentFrame, and returning the frame. Every page therefore gets the
 * same wrapper around its own template.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Carousel;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Carousel
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.carousel.MvxCarouselItemFragment")]
    public class MvxCarouselItemFragment : MvxFragment<MvxCarouselItemViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View frameView = this.BindingInflate(Resource.Layout.mvx_fragment_item_frame, null);
            FrameLayout frameLayout = frameView.FindViewById<FrameLayout>(Resource.Id.ContentFrame);

            // ItemTemplateId must be set before the view is created. The template uses container
            // for its layout parameters but is not attached to it; it is added to the frame
            // instead.
            View view = this.BindingInflate(ItemTemplateId, container, false);
            frameLayout.AddView(view);

            return frameView;
        }

        public int ItemTemplateId { get; set; }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
