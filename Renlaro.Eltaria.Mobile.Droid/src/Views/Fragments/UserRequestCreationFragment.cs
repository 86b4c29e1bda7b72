/*
 * Hosts the page for creating a user request, in a WebView with JavaScript on, a
 * BaseWebViewClient, a chrome client that shows the progress bar, and a bridge exposed as
 * "androidEltariaInterface". OnCreateView builds the WebView before the back-pressed callback that
 * needs it and both clients, then subscribes to file chooser messages that are passed to the
 * chrome client. The page can only signal ready or closed through the bridge, and closing closes
 * the view model. OnDestroyView destroys the WebView and ends the subscription.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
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

[MvxFragmentPresentation(typeof(RootViewModel),
    Resource.Id.root_content,
    true,
    2130772021,
    Resource.Animation.abc_fade_out,
    Resource.Animation.abc_fade_in,
    2130772027,
    popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
[Register("renlaro.eltaria.mobile.droid.views.fragments.userrequest.UserRequestCreationFragment")]
public class UserRequestCreationFragment : FragmentBase<UserRequestCreationViewModel>
{
    protected override int FragmentId => Resource.Layout.UserRequestCreationFragment;
    /// <summary>
    /// Marks the same menu entry as MyUserRequestsFragment.
    /// </summary>
    protected override int SelectedMenuEntryId => Resource.Id.menu_entry_personalized_news_feed;


    private View _view;
    private WebView _webview;
    private UserRequestCreationWebChromeClient _webChromeClient;
    private BaseWebViewClient _webViewClient;

    // events
    private MvvmCross.Plugin.Messenger.MvxSubscriptionToken _fileChooserToken;


    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        _view = base.OnCreateView(inflater, container, savedInstanceState);

        // Sets the WebView and both clients that the back callback below is built from; reversing
        // the order would pass nulls.
        InitWebView(_view);


        if (Activity is RootActivity rootActivity)
        {
            _onBackPressedCallback =
                new WebViewOnBackPressedCallback(ViewModel, _webViewClient, _webChromeClient, _webview);
            // Bound to ViewLifecycleOwner so the callback goes away with this view.
            rootActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
        }


        // AdjustResize keeps page inputs above the keyboard.
        if (Activity != null)
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

        // The token filled here by ref is the one OnDestroyView unsubscribes.
        EltariaMvxMessenger.Instance.Subscribe<FileChooserMessage>(ref _fileChooserToken, FileChooserMessageReceived);


        return _view;
    }


    public override void OnDestroyView()
    {
        _webview.ClearFocus();
        _webview.Destroy();
        _webview.Dispose();
        // Nulled after Destroy and Dispose so the field no longer points at a released view.
        _webview = null;

        // Ends the subscription before the base teardown, so chooser results stop reaching this
        // chrome client.
        EltariaMvxMessenger.Instance.Unsubscribe<FileChooserMessage>(ref _fileChooserToken);

        base.OnDestroyView();
    }


    protected override void SetSupportActionBarTitle()
    {
        ((RootActivity)Activity).SetSupportActionBarTitle(UserRequest.TxtAddRequest);
    }


    private void InitWebView(View view)
    {
        _webview = view.FindViewById<WebView>(Resource.Id.wb_my_user_request_creation);
        // The progress bar is kept only in a local and shared by the web client, chrome client and
        // bridge.
        var progressBar = view.FindViewById<ProgressBar>(2131297079);

        _webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
        // JavaScript is on for the bridge; file URLs cannot read other files or reach other
        // origins.
        _webview.Settings.JavaScriptEnabled = true;
        _webview.Settings.AllowFileAccess = true;
        _webview.Settings.AllowFileAccessFromFileURLs = false;
        _webview.Settings.AllowUniversalAccessFromFileURLs = false;

        // AlgorithmicDarkeningAllowed needs API 33; it follows the OS dark theme.
        if ((int)Build.VERSION.SdkInt >= 33)
            _webview.Settings.AlgorithmicDarkeningAllowed = XService.Instance.DisplayClient.IsOsThemeIsDark;


        // ------

        _webViewClient = new BaseWebViewClient(ViewModel.WebViewParams, progressBar);

        // Unlike the list page, the client here is built without the page URL.
        _webview.SetWebViewClient(_webViewClient);


        // ------

        _webview.AddJavascriptInterface(
            new UserRequestCreationJavascriptInterface(Activity, ViewModel, progressBar),
            "androidEltariaInterface");

        // ------

        _webChromeClient = new UserRequestCreationWebChromeClient((RootActivity)Activity, progressBar);
        // The cast requires the host to be a RootActivity.
        _webview.SetWebChromeClient(_webChromeClient);

        // ------

        _webview.LoadUrl(ViewModel.Url);
    }


    // EVENTS

    private void FileChooserMessageReceived(FileChooserMessage message)
    {
        // Passes the chosen file result to this WebView's chrome client.
        _webChromeClient.SetFileChooserResult(message);
    }


    private class UserRequestCreationWebChromeClient : FileChooserWebChromeClient
    {
        private readonly ProgressBar _progress;


        public UserRequestCreationWebChromeClient(RootActivity rootActivity, ProgressBar progress) : base(rootActivity)
        {
            _progress = progress;
        }


        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);

            // Runs on every progress tick and sets Visible only when the bar is not already shown.
            if (_progress.Visibility != ViewStates.Visible)
                _progress.Visibility = ViewStates.Visible;
        }
    }


    /// <summary>
    /// Its methods are callable from page script on a WebView thread, not the UI thread.
    /// </summary>
    private class UserRequestCreationJavascriptInterface : Java.Lang.Object
    {
        private readonly FragmentActivity _context;
        private readonly ProgressBar _progress;
        private readonly UserRequestCreationViewModel _viewModel;

        public UserRequestCreationJavascriptInterface(FragmentActivity context, UserRequestCreationViewModel viewModel,
            ProgressBar progress)
        {
            _context = context;
            _progress = progress;
            _viewModel = viewModel;
        }


        [Export]
        [JavascriptInterface]
        public void UserRequestCreateReady()
        {
        }


        [Export]
        [JavascriptInterface]
        public async void UserRequestCreateClosed()
        {
            // Awaited inside async void, so the page gets nothing back from the close.
            await _viewModel.Close();
        }
    }
}
