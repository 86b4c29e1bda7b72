/*
 * Hosts a web page of the user's requests in a fragment of the root activity, in a WebView with
 * JavaScript on, a custom web client, a chrome client that shows a shared progress bar, and a
 * bridge object exposed to the page as "androidEltariaInterface". OnCreateView builds the WebView
 * first, then registers a back-pressed callback built from it and both clients, then subscribes to
 * file chooser messages that are passed on to the chrome client. The page calls back through the
 * bridge to close the view model or to change the action bar buttons, and the filter menu item
 * runs toggleFilters() in the page. OnDestroyView destroys the WebView and drops the subscription.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.FileChooserWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Java.Interop;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.UserRequest;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments;

/// <summary>
/// Shows the fragment in root_content under RootViewModel's host and adds it to the back stack; the
/// animation ids are given partly as literal numbers.
/// </summary>
[MvxFragmentPresentation(typeof(RootViewModel),
    Resource.Id.root_content,
    true,
    2130772021,
    Resource.Animation.abc_fade_out,
    Resource.Animation.abc_fade_in,
    2130772027,
    popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
[Register("renlaro.eltaria.mobile.droid.views.fragments.userrequest.MyUserRequestsFragment")]
public class MyUserRequestsFragment : FragmentBase<MyUserRequestsViewModel>
{
    protected override int FragmentId => Resource.Layout.MyUserRequestsFragment;
    protected override int SelectedMenuEntryId => Resource.Id.menu_entry_personalized_news_feed;

    private View _view;
    private WebView _webview;
    private MyUserRequestsWebChromeClient _webChromeClient;
    private BaseWebViewClient _webViewClient;
    /// <summary>
    /// One ProgressBar instance is passed to the web client, the chrome client and the bridge, so
    /// all three change the same view.
    /// </summary>
    private ProgressBar progress;

    // events
    private MvvmCross.Plugin.Messenger.MvxSubscriptionToken _fileChooserToken;


    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        _view = base.OnCreateView(inflater, container, savedInstanceState);

        // Must run before the back callback is built, since the callback takes _webViewClient,
        // _webChromeClient and _webview, which are still null until InitWebView sets them.
        InitWebView(_view);


        if (Activity is RootActivity rootActivity)
        {
            _onBackPressedCallback =
                new WebViewOnBackPressedCallback(ViewModel, _webViewClient, _webChromeClient, _webview);
            // Tied to ViewLifecycleOwner, so the callback is removed when this view is destroyed
            // and is not added twice across view recreations.
            rootActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
        }


        // AdjustResize shrinks the window when the keyboard opens, so fields in the page are not
        // hidden behind it.
        if (Activity != null)
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

        // The token is filled by ref and is the same one OnDestroyView passes to Unsubscribe.
        EltariaMvxMessenger.Instance.Subscribe<FileChooserMessage>(ref _fileChooserToken, FileChooserMessageReceived);


        return _view;
    }

    public override void OnStop()
    {
        base.OnStop();
        // The chrome client only ever makes the bar visible, so stopping the fragment is where it
        // is hidden here.
        progress.Visibility = ViewStates.Gone;
    }


    public override void OnDestroyView()
    {
        // Destroy runs before Dispose, and the field is then nulled so the ?. in
        // OnMenuItemSelected skips a destroyed view.
        _webview.ClearFocus();
        _webview.Destroy();
        _webview.Dispose();
        _webview = null;

        // Done before base.OnDestroyView so later chooser results are not sent to the chrome
        // client of a destroyed WebView.
        EltariaMvxMessenger.Instance.Unsubscribe<FileChooserMessage>(ref _fileChooserToken);

        base.OnDestroyView();
    }


    protected override void SetSupportActionBarTitle()
    {
        ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryMyRequests);
    }


    private void InitWebView(View view)
    {
        _webview = view.FindViewById<WebView>(Resource.Id.wb_my_user_requests);
        progress = view.FindViewById<ProgressBar>(2131299364);

        _webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
        // JavaScript is needed for the bridge and for toggleFilters(); file access stays on, but
        // file URLs may neither read other files nor reach other origins.
        _webview.Settings.JavaScriptEnabled = true;
        _webview.Settings.AllowFileAccess = true;
        _webview.Settings.AllowFileAccessFromFileURLs = false;
        _webview.Settings.AllowUniversalAccessFromFileURLs = false;

        // AlgorithmicDarkeningAllowed exists only from API 33, so older devices skip it; the page
        // darkens only when the OS theme is dark.
        if ((int)Build.VERSION.SdkInt >= 33)
            _webview.Settings.AlgorithmicDarkeningAllowed = XService.Instance.DisplayClient.IsOsThemeIsDark;

        // ------

        _webViewClient = new MyUserRequestsWebViewClient(ViewModel.Url, ViewModel.WebViewParams, progress);
        _webview.SetWebViewClient(_webViewClient);

        // ------

        _webview.AddJavascriptInterface(
            new MyUserRequestsJavascriptInterface(Activity, ViewModel, progress),
            "androidEltariaInterface");

        // ------

        _webChromeClient = new MyUserRequestsWebChromeClient((RootActivity)Activity, progress);
        // Casts Activity to RootActivity, which throws if the fragment is hosted elsewhere.
        _webview.SetWebChromeClient(_webChromeClient);

        // ------

        _webview.LoadUrl(ViewModel.Url);
    }


    public override void OnCreateMenu(IMenu p0, MenuInflater p1)
    {
        if (Activity is RootActivity rootActivity)
        {
            // The first menu shows only the send-invite button; the filter button is added when
            // the page calls UserRequestListDisplayFilterButton.
            var actionBar = new EltariaActionBarBuilder()
                .ShowSendInviteButton()
                .Build();

            rootActivity.FormatEltariaMenu(actionBar);
        }
    }


    public override bool OnMenuItemSelected(IMenuItem item)
    {
        // Filter button
        if (item.ItemId == Resource.Id.menuItem_Facets)
        {
            // The WebView may already be null after OnDestroyView, in which case nothing runs.
            _webview?.EvaluateJavascript("toggleFilters();", null);
        }
        // Creation button
        else if (item.ItemId == Resource.Id.menuItem_NsvSendInviteLabel)
        {
            ViewModel.GoToCreationCommand.Execute();
        }

        // Returns true for every item, so even ids matched by neither branch count as handled.
        return true;
    }


    // EVENTS

    private void FileChooserMessageReceived(FileChooserMessage message)
    {
        _webChromeClient.SetFileChooserResult(message);
    }


    private class MyUserRequestsWebChromeClient : FileChooserWebChromeClient
    {
        private readonly ProgressBar _progress;


        public MyUserRequestsWebChromeClient(RootActivity rootActivity, ProgressBar progress) : base(rootActivity)
        {
            _progress = progress;
        }


        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);

            // Called on each progress tick; the visibility is set only when it is not already
            // Visible.
            if (_progress.Visibility != ViewStates.Visible)
                _progress.Visibility = ViewStates.Visible;
        }
    }


    /// <summary>
    /// Methods marked [Export] and [JavascriptInterface] can be called from page script; WebView
    /// calls them off the UI thread, so view changes are posted with RunOnUiThread.
    /// </summary>
    private class MyUserRequestsJavascriptInterface : Java.Lang.Object
    {
        private readonly FragmentActivity _context;
        private readonly ProgressBar _progress;
        private readonly MyUserRequestsViewModel _viewModel;

        public MyUserRequestsJavascriptInterface(FragmentActivity context, MyUserRequestsViewModel viewModel,
            ProgressBar progress)
        {
            _context = context;
            _progress = progress;
            _viewModel = viewModel;
        }


        [Export]
        [JavascriptInterface]
        public void UserRequestListReady()
        {
        }


        [Export]
        [JavascriptInterface]
        public async void UserRequestListClosed()
        {
            // The view model's close is awaited inside async void, so the page gets no result and
            // cannot wait for it.
            await _viewModel.Close();
        }


        [Export]
        [JavascriptInterface]
        public void UserRequestListDisplayFilterButton()
        {
            // Does nothing when the host is not a RootActivity.
            if (_context is RootActivity rootActivity)
                rootActivity.RunOnUiThread(() =>
                {
                    // Rebuilds the whole bar with both the filter and send-invite buttons.
                    var actionBar = new EltariaActionBarBuilder()
                        .ShowFacetsButton()
                        .ShowSendInviteButton()
                        .Build();

                    rootActivity.FormatEltariaMenu(actionBar);
                });
        }


        [Export]
        [JavascriptInterface]
        public void UserRequestListHideFilterButton()
        {
            if (_context is RootActivity rootActivity)
                rootActivity.RunOnUiThread(() =>
                {
                    // HideAll also removes the new-request button that OnCreateMenu shows, so it is listed again.
                    var actionBar = new EltariaActionBarBuilder()
                        .HideAll()
                        .ShowSendInviteButton()
                        .Build();

                    rootActivity.FormatEltariaMenu(actionBar);
                });
        }
    }
}
