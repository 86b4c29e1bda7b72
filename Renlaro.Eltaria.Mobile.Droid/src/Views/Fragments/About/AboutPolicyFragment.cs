/*
 * Displays one policy as a page inside the about ViewPager, inflating a bound layout that contains
 * a markdown view for the PolicyViewModel. It reports selection to the root activity and releases
 * the markdown view before its own view is destroyed.
 */
using Android.OS;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.About
{
    public class AboutPolicyFragment : MvxFragment<PolicyViewModel>, IViewPagerFragment, IBackPressedAwareFragment
    {
        private View _view;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            
            // BindingInflate wires the layout's bindings to the PolicyViewModel, unlike plain
            // inflation.
            _view = this.BindingInflate(Resource.Layout.about_policy_layout, null);

            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var bindablePolicyText = view.FindViewById<BindableMarkdownView>(Resource.Id.markdownView);
        }

        public override void OnDestroyView()
        {
            // Looked up through the stored _view because the markdown view is released here,
            // before base.OnDestroyView runs.
            var bindablePolicyText = _view.FindViewById<BindableMarkdownView>(Resource.Id.markdownView);
            
            bindablePolicyText.ClearFocus();
            bindablePolicyText.Destroy();
            bindablePolicyText.Dispose();
            
            base.OnDestroyView();
        }

        public bool IsSelected { get; set; }
        public void OnSelected()
        {
            IsSelected = true;

            if (Activity == null)
                return;

            ((RootActivity) Activity).CurrentFragment = this;
        }
        public void OnDeselected()
        {
            IsSelected = false;
        }
        public bool OnBackPressed()
        {
            // Always reports the back press as not handled.
            return false;
        }
    }
}
