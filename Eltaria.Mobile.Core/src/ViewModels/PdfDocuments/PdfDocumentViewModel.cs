/*
 * Downloads a document into the app's cache directory and lets the user open it with the
 * platform's file launcher. PrepareImpl stores the navigation payload, and Initialize then copies
 * it into bindable properties, builds auth-token web view parameters and awaits the download while
 * IsLoading is true. A cached copy is reused without network access. If the download throws, the
 * URL opens in the web browser instead and the screen navigates back. When offline, an error toast
 * is shown and the screen navigates back. In both of those cases LocalFilePath stays null, so
 * DownloadDocumentCommand does nothing.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Client;
using System.Collections.Generic;
using Eltaria.Mobile.Core.CrossPlugins;
using System.Linq;
using System;
using Eltaria.Mobile.Common.Services;
using System.IO;
using System.Net.Http;
using Eltaria.Mobile.Core.Services.Files;
using Eltaria.Mobile.Core.Services.Downloads;
using Microsoft.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using System.Text;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.PermissionsService;
using Eltaria.Mobile.Core.Services.Exceptions;
using static Eltaria.Mobile.Core.Services.Notifications.MvxMsgToast;

namespace Eltaria.Mobile.Core.ViewModels.PdfDocuments;

public class PdfDocumentViewModel : BaseViewModel<PdfDocumentViewModel.Navigation>
{
    string _downloadUrl;
    string _fileName;
    string _docId;
    string _localFilePath;
    SocialItemRelatedMediaTypeSdo _type;
    Navigation _navigation;

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    /// <summary>
    /// Each read of this property builds a new command instance that runs DoDownloadPdf.
    /// </summary>
    public IMvxAsyncCommand DownloadDocumentCommand { get { return new MvxAsyncCommand(() => DoDownloadPdf()); } }


    public string DownloadUrl
    {
        get => _downloadUrl;
        set => SetProperty(ref _downloadUrl, value);
    }
    public string FileName
    {
        get => _fileName;
        set => SetProperty(ref _fileName, value);
    }
    public string DocId
    {
        get => _docId;
        set => SetProperty(ref _docId, value);
    }
    public string LocalFilePath
    {
        get => _localFilePath;
        set => SetProperty(ref _localFilePath, value);
    }
    public SocialItemRelatedMediaTypeSdo Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    public List<Tuple<WebViewHelper.ObjectType, string>> PdfParams
    {
        get;private set;
    }
    /// <summary>
    /// Runs before Initialize, which reads _navigation, so the payload must be stored here first.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        _navigation = parameter;
    }

    private async Task InitializeLogic()
    {
        IsLoading = true;

        // The expiry is formatted with the round-trip "o" specifier, an ISO 8601 timestamp with
        // full precision.
        PdfParams = WebViewHelper.GetWebViewParams(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AccessToken,
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("o"));
        
        Type = _navigation.Type;
        // A null or blank name becomes an empty string, so the Split and UTF-8 encoding in
        // DownloadPdfFileAsync never see null.
        FileName = !string.IsNullOrWhiteSpace(_navigation.FileName) ? _navigation.FileName : string.Empty;
        DownloadUrl = _navigation.DwldUrl;
        DocId = _navigation.DocId;
        // The download is awaited here, so IsLoading stays true until it returns a path or null.
        LocalFilePath = await DownloadPdfFileAsync();
        IsLoading = false;

    }

    public async Task<string> DownloadPdfFileAsync()
    {
        // Takes the text after the last dot: "report.v2.pdf" gives "pdf". A name without a dot
        // yields the whole name, and an empty name yields "".
        string extension = FileName.Split('.').LastOrDefault();
        // The cache name joins DocId with the Base64 of the UTF-8 name, so equal names under
        // different documents don't collide. For DocId "42" and "a.pdf" the result is
        // "42_YS5wZGY=.pdf".
        string encodedFileName = Convert.ToBase64String(Encoding.UTF8.GetBytes(FileName));
        string _filePath = Path.Combine(FileSystem.CacheDirectory, DocId + "_"+encodedFileName+"." + extension);

        // An existing cached file is returned as is, even when offline.
        if (File.Exists(_filePath))
            return _filePath;

        if (ResilienceService.Instance.IsConnected)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // The whole response body is held in memory before it is written. Any failure here
                // or in the write lands in the catch below.
                var fileBytes = await httpClient.GetByteArrayAsync(DownloadUrl);

                File.WriteAllBytes(_filePath, fileBytes);

                return _filePath;
            }
            catch (Exception)
            {
                //Fallback for content types not allowed for preview
                if (!string.IsNullOrEmpty(DownloadUrl))
                {
                    // After opening the browser, the view model navigates back. The method returns
                    // null, so LocalFilePath stays null.
                    XService.Instance.WebBrowser.ShowWebPage(DownloadUrl);
                    await BackCommand.ExecuteAsync();
                }
                return null;
            }
        }
        else
        {
            // Offline with no cached copy: the user gets an error toast and the screen closes.
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.FailedToFollowPost, ToastLength.Long);
            await BackCommand.ExecuteAsync();
        }

        return null;
    }

    public async Task DoDownloadPdf()
    {
        try
        {
            // A null path (after a failed or offline download) makes the command a no-op. Launcher
            // errors are logged, not rethrown.
            if (LocalFilePath != null)
                await Launcher.OpenAsync(new OpenFileRequest
                {
                    File = new ReadOnlyFile(LocalFilePath)
                });
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    /// <summary>
    /// Carries the values that InitializeLogic copies into the properties; DwldUrl becomes
    /// DownloadUrl.
    /// </summary>
    public class Navigation
    {
        public string DocId { get; set; }
        public string DwldUrl { get; set; }
        public string FileName { get; set; }
        public SocialItemRelatedMediaTypeSdo Type { get; set; }

        public Navigation(string dwldUrl, string fileName, SocialItemRelatedMediaTypeSdo type, string docId)
        {
            DwldUrl = dwldUrl;
            FileName = fileName;
            Type = type;
            DocId = docId;
        }
    }
}
