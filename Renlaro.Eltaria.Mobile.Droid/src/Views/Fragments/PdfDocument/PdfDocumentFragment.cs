/*
 * Displays a document held by the view model inside a WebView, using a pdf.js viewer page bundled
 * as an app asset; any type other than Doc or Pdf is opened in the external browser instead, and
 * the fragment then navigates back. When the view is created, it registers a back-press callback,
 * colours the background, configures the WebView, and makes a first attempt to load the file.
 * Because the local file path may arrive later, the fragment listens to the view model and loads
 * the file again whenever that path changes. The action bar shows a download button that runs the
 * view model's download command.
 */
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.ViewModels.PdfDocuments;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.PdfDocument;

[MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.mvx_fragment_open_enter, Resource.Animation.mvx_fragment_close_exit, Resource.Animation.mvx_fragment_close_enter, Resource.Animation.mvx_fragment_open_exit)]
[Register("renlaro.eltaria.mobile.droid.views.fragments.PdfDocument.PdfDocumentFragment")]
public class PdfDocumentFragment : FragmentBase<PdfDocumentViewModel>
{
    protected override int FragmentId => Resource.Layout.fragment_pdf_document;
    protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        // Back handling is only hooked up when the host is RootActivity, and the press is routed
        // to the view model's BackCommand.
        if (Activity is RootActivity rootActivity)
        {
            _onBackPressedCallback = new BackPressedCallback(ViewModel);;
            // Tying the callback to ViewLifecycleOwner makes AndroidX remove it when this view is
            // destroyed.
            rootActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
        }
        view.FindViewById<RelativeLayout>(Resource.Id.relative_layout_root)?.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

        // The WebView must be configured, and its client set, before InitDocUrl loads anything
        // into it.
        InitWebView();
        InitDocUrl();
    }

    public override void OnViewModelSet()
    {
        base.OnViewModelSet();
        // Unsubscribing first keeps a single handler attached if OnViewModelSet runs more than
        // once.
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (ViewModel is not null)
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The view reloads only for LocalFilePath changes; every other property change is ignored.
        if (e.PropertyName == nameof(PdfDocumentViewModel.LocalFilePath))
            InitDocUrl();
    }

    public override void OnCreateMenu(global::Android.Views.IMenu p0, MenuInflater p1)
    {
        if (Activity is RootActivity rootActivity)
        {
            var builder = new EltariaActionBarBuilder();
            var eltariaActionBar = builder.ShowDownloadButton(true).Build();
            rootActivity.FormatEltariaMenu(eltariaActionBar);
        }
    }

    public override bool OnMenuItemSelected(IMenuItem item)
    {
        if (item.ItemId == Resource.Id.menu_item_download)
        {
            // The command is started without being awaited, so the menu callback returns straight
            // away.
            ViewModel?.DownloadDocumentCommand.ExecuteAsync();
        }
        // True is returned for every item, so each selection is reported as handled.
        return true;
    }

    #region private methods

    private void InitWebView()
    {
        if (View is null)
            return;

        var pbWebViewUrlLoader = View.FindViewById<ProgressBar>(Resource.Id.progress_bar_web_view_url_loader);
        var webViewPdfContent = View.FindViewById<WebView>(Resource.Id.web_view_pdf_content);

        // Without the WebView there is nothing to configure; a missing progress bar is still
        // passed on to the client as is.
        if (webViewPdfContent is null)
            return;

        webViewPdfContent.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        var docWebViewClient = new DocWebViewClient(ViewModel.DownloadUrl, ViewModel.PdfParams, pbWebViewUrlLoader);
        webViewPdfContent.SetWebViewClient(docWebViewClient);
        webViewPdfContent.Settings.SetSupportZoom(true);
        webViewPdfContent.Settings.JavaScriptEnabled = true;
        webViewPdfContent.Settings.BuiltInZoomControls = true;

        //Fix WebView url can't be load from file system on droid
        webViewPdfContent.Settings.AllowContentAccess = true;
        // File access lets the viewer page and the local document load from file URLs, while
        // universal access stays off, so file pages cannot reach other origins.
        webViewPdfContent.Settings.AllowFileAccess = true;
        webViewPdfContent.Settings.AllowFileAccessFromFileURLs = true;
        webViewPdfContent.Settings.AllowUniversalAccessFromFileURLs = false;
    }

    private void InitDocUrl()
    {
        // This runs from OnViewCreated and from property changes, which can arrive before the view
        // exists or after it is gone.
        if (View is null || ViewModel is null)
            return;

        if (ViewModel.Type == SocialItemRelatedMediaTypeSdo.Doc ||
            ViewModel.Type == SocialItemRelatedMediaTypeSdo.Pdf)
        {
            // An empty path means the file is not ready yet; the later LocalFilePath change calls
            // this method again.
            if (ViewModel.LocalFilePath.IsNotNullOrEmpty())
            {
                var webViewPdfContent = View.FindViewById<WebView>(Resource.Id.web_view_pdf_content);
                if (webViewPdfContent is null)
                    return;
                
                // The viewer page receives the local path through its file query parameter.
                webViewPdfContent.LoadUrl("file:///android_asset/pdfjs/web/viewer-Eltaria.html?file=" + ViewModel.LocalFilePath);
            }
        }
        else
        {
            XService
                .Instance
                .WebBrowser
                .ShowWebPage(ViewModel.DownloadUrl);

            // Once the browser has the URL, this screen has nothing to show, so it leaves right
            // away.
            ViewModel.BackCommand.Execute();
        }
    }
    
    #endregion private methods

    /// <summary>
    /// Forwards back presses to the view model until OnDestroy clears the reference; after that,
    /// presses do nothing.
    /// </summary>
    private class BackPressedCallback : BaseOnBackPressedCallback
    {
        private PdfDocumentViewModel _vm;

        public BackPressedCallback(PdfDocumentViewModel vm)
        {
            _vm = vm;
        }

        public override void HandleOnBackPressed()
        {
            _vm?.BackCommand.ExecuteAsync();
        }

        public override void OnDestroy()
        {
            _vm = null;
        }
    }
}
