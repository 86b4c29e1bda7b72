/*
 * Shows the admin statistics dashboard as a web page inside the content frame, with the drawer
 * menu locked. OnCreateView gets the view from the base class, records it with AppLogger, then
 * InitWebView enables JavaScript, attaches a StatsWebViewClient carrying ViewModel.Params and
 * loads ViewModel.DashboardUrl. When a page finishes loading, the client passes those params along
 * with the loadWebviewAnalytics script and removes the body margin.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Serilog;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using EmbeddedResources = Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminStats
{
	[MvxFragmentPresentation(typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), Resource.Id.content_frame, true, Resource.Animation.mtrl_card_expand_enter, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.mtrl_fade_exit)]
    public class AdminDashboardFragment : FragmentBase<AdminDashboardViewModel>
    {
		private View _view;
	
		protected override int FragmentId => Resource.Layout.fragment_admin_dashboard;
        protected override int SelectedMenuEntryId => Resource.Id.menu_entry_adminStats;
		protected override bool ShouldLockDrawerMenu => true;

		protected override void SetSupportActionBarTitle()
		{
			((RootActivity)Activity).SetSupportActionBarTitle(EmbeddedResources.MenuStrings.MenuEntryDashboard);
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The view is kept in _view because InitWebView searches it for the WebView, so
			// InitWebView can only run after this call.
			_view = base.OnCreateView(inflater, container, savedInstanceState);
			AppLogger.Instance.TrackView(this);
			InitWebView(_view);
			return _view;
		}

		private void InitWebView(View view)
        {
			WebView webView = view.FindViewById<WebView>(Resource.Id.fragment_admin_dashboard_StatsWebView);
			webView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
			// JavaScript has to be enabled, or the scripts evaluated in OnPageFinished would not
			// run.
			webView.Settings.JavaScriptEnabled = true;
			// The client is attached before LoadUrl so that OnPageFinished also fires for the
			// first load.
			webView.SetWebViewClient(new StatsWebViewClient(ViewModel.Params));
			webView.LoadUrl(ViewModel.DashboardUrl);
		}

		private class StatsWebViewClient : WebViewClient
		{
			/// <summary>
			/// This holds the same list reference the view model exposes. ToArray in OnPageFinished
			/// copies whatever the list contains at that moment.
			/// </summary>
			private readonly List<string> _viewModelQuizzParams;

			public StatsWebViewClient(List<string> viewModelQuizzParams)
			{
				_viewModelQuizzParams = viewModelQuizzParams;
            }

			public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
			{
				base.OnPageStarted(view, url, favicon);
            }
			public override void OnPageFinished(WebView view, string url)
			{
				base.OnPageFinished(view, url);
				// This runs after each finished page load, so the params are sent again on every
				// navigation inside the WebView.
				view.EvaluateJavascript("loadWebviewAnalytics", _viewModelQuizzParams.ToArray(), null);
				// Removes the default body margin so the dashboard content reaches the edges of
				// the WebView.
				view.EvaluateJavascript("document.body.style.margin = \"0px\";", null);
			}
            public override void OnReceivedHttpError (WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
			{
				base.OnReceivedHttpError(view, request, errorResponse);
            }

			public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)

			{
				base.OnReceivedError(view, request, error);

            }
			public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
			{
				base.OnReceivedSslError(view, handler, error);
            }
        }
    }
}
