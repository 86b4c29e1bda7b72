/*
 * Displays a WebView whose content follows the view model's Url through an MvvmCross binding, with
 * an empty action bar title. The binding is made once the view exists. OnDestroyView looks up the
 * same WebView and tears it down before the base view is destroyed.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.WebViews;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WebViews
{
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        2131231443,
        true,
        2130772005,
        2130771969,
        2130771968,
        2130772013)]
    public class NewsletterFragment : FragmentBase<NewsletterViewModel>
    {
        protected override int FragmentId => 2131427871;

        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var set = this.CreateBindingSet<NewsletterFragment, NewsletterViewModel>();
            // The target is the name "NewsletterUrl" rather than a WebView property, so the
            // binding depends on a custom target registered under that name.
            set.Bind(view.FindViewById<WebView>(2131233736)).For("NewsletterUrl").To(vm => vm.Url);
            // Bindings in the set take effect only once Apply is called.
            set.Apply();
        }

        public override void OnDestroyView()
        {
            WebView webView = View.FindViewById<WebView>(2131233736);
            // Teardown is skipped if the layout holds no WebView with this id.
            if (webView != null)
            {
                // Focus is cleared first, then Destroy releases the native WebView, and Dispose
                // releases the managed wrapper.
                webView.ClearFocus();
                webView.Destroy();
                webView.Dispose();
                webView = null;
            }

            base.OnDestroyView();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
        }
    }
}
