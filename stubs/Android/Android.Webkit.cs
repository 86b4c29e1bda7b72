// Stands in for the Android platform: android.webkit (Android.Webkit). There is no browser engine: a WebView
// keeps its settings and the URL or HTML it was given, and tells its clients a page started and finished.
// A web address loaded is fetched (GET, with the headers given; a page that can't be had is titled with
// its status or error) and its page kept as plain text: its title, its text and its links, which a host
// can follow as a user's tap does (FollowLink: the client may take the link over). Of a page's form,
// only its file fields and its submit button are offered beside the links (input:file:NAME, asking the
// chrome client for files; input:submit, posting the files chosen to the form's action); no script
// runs, no style is read.
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System.Text.RegularExpressions;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }

    public interface IValueCallback : IJavaObject { void OnReceiveValue(Java.Lang.Object value); }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
        string Method { get; }
        bool IsForMainFrame { get; }
        bool HasGesture { get; }
        bool IsRedirect { get; }
        IDictionary<string, string> RequestHeaders { get; }
    }

    internal sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url, bool gesture = false) { Url = Android.Net.Uri.Parse(url); HasGesture = gesture; }
        public Android.Net.Uri Url { get; }
        public string Method => "GET";
        public bool IsForMainFrame => true;
        public bool HasGesture { get; }
        public bool IsRedirect => false;
        public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string>();
    }

    [Register("android/webkit/WebResourceResponse", DoNotGenerateAcw = true)]
    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, System.IO.Stream data) { MimeType = mimeType; Encoding = encoding; Data = data; }
        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, System.IO.Stream data)
            : this(mimeType, encoding, data) { StatusCode = statusCode; ReasonPhrase = reasonPhrase; ResponseHeaders = responseHeaders; }
        public virtual string MimeType { get; set; }
        public virtual string Encoding { get; set; }
        public virtual System.IO.Stream Data { get; set; }
        public virtual int StatusCode { get; private set; } = 200;
        public virtual string ReasonPhrase { get; private set; } = "OK";
        public virtual IDictionary<string, string> ResponseHeaders { get; set; }
    }

    [Register("android/webkit/WebResourceError", DoNotGenerateAcw = true)]
    public abstract class WebResourceError : Java.Lang.Object
    {
        public abstract ClientError ErrorCode { get; }
        public abstract Java.Lang.ICharSequence DescriptionFormatted { get; }
        public string Description => DescriptionFormatted?.ToString();
    }

    public enum ClientError { Unknown = -1, HostLookup = -2, Connect = -6, Timeout = -8, FileNotFound = -14, BadUrl = -12 }

    [Register("android/webkit/SslErrorHandler", DoNotGenerateAcw = true)]
    public class SslErrorHandler : Android.OS.Handler
    {
        public virtual bool Proceeded { get; private set; }
        public virtual void Cancel() => Proceeded = false;
    }

    [Register("android/webkit/WebSettings", DoNotGenerateAcw = true)]
    public abstract class WebSettings : Java.Lang.Object
    {
        public abstract bool JavaScriptEnabled { get; set; }
        public abstract bool DomStorageEnabled { get; set; }
        public abstract bool AllowFileAccess { get; set; }
        public abstract bool AllowContentAccess { get; set; }
        public abstract bool AllowFileAccessFromFileURLs { get; set; }
        public abstract bool AllowUniversalAccessFromFileURLs { get; set; }
        public abstract bool BuiltInZoomControls { get; set; }
        public abstract bool DisplayZoomControls { get; set; }
        public abstract bool LoadWithOverviewMode { get; set; }
        public abstract bool UseWideViewPort { get; set; }
        public abstract bool MediaPlaybackRequiresUserGesture { get; set; }
        public abstract bool AlgorithmicDarkeningAllowed { get; set; }
        public abstract bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public abstract bool LoadsImagesAutomatically { get; set; }
        public abstract MixedContentHandling MixedContentMode { get; set; }
        public abstract string UserAgentString { get; set; }
        public abstract CacheModes CacheMode { get; set; }
        public abstract int TextZoom { get; set; }
        public abstract string DefaultTextEncodingName { get; set; }
        public abstract void SetSupportZoom(bool support);
        public abstract void SetAppCacheEnabled(bool flag);
        public abstract void SetLayoutAlgorithm(LayoutAlgorithm l);
        public abstract void SetPluginState(PluginState state);
        public abstract void SetSupportMultipleWindows(bool support);
        public abstract void SetGeolocationEnabled(bool flag);
        /// <summary>
        /// Always returns this fixed string, and the context is never read. On Android the default
        /// user agent comes from the device's own WebView and differs between devices and versions.
        /// </summary>
        public static string GetDefaultUserAgent(Context context) => "Mozilla/5.0 (Linux; Android 14) AppleWebKit/537.36 (KHTML, like Gecko) Mobile";

        public enum LayoutAlgorithm { Normal = 0, SingleColumn = 1, NarrowColumns = 2, TextAutosizing = 3 }
        public enum PluginState { On = 0, OnDemand = 1, Off = 2 }
    }

    public enum MixedContentHandling { AlwaysAllow = 0, NeverAllow = 1, CompatibilityMode = 2 }
    public enum CacheModes { Default = -1, Normal = 0, CacheElseNetwork = 1, NoCache = 2, CacheOnly = 3 }

    internal sealed class StandInWebSettings : WebSettings
    {
        public override bool JavaScriptEnabled { get; set; }
        public override bool DomStorageEnabled { get; set; }
        public override bool AllowFileAccess { get; set; }
        public override bool AllowContentAccess { get; set; } = true;
        public override bool AllowFileAccessFromFileURLs { get; set; }
        public override bool AllowUniversalAccessFromFileURLs { get; set; }
        public override bool BuiltInZoomControls { get; set; }
        public override bool DisplayZoomControls { get; set; } = true;
        public override bool LoadWithOverviewMode { get; set; }
        public override bool UseWideViewPort { get; set; }
        public override bool MediaPlaybackRequiresUserGesture { get; set; } = true;
        public override bool AlgorithmicDarkeningAllowed { get; set; }
        public override bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public override bool LoadsImagesAutomatically { get; set; } = true;
        public override MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;
        public override string UserAgentString { get; set; } = GetDefaultUserAgent(null);
        public override CacheModes CacheMode { get; set; } = CacheModes.Default;
        public override int TextZoom { get; set; } = 100;
        public override string DefaultTextEncodingName { get; set; } = "UTF-8";
        public bool SupportZoom { get; private set; } = true;
        public LayoutAlgorithm Layout { get; private set; }
        public PluginState Plugins { get; private set; } = PluginState.Off;
        public override void SetSupportZoom(bool support) => SupportZoom = support;
        public override void SetAppCacheEnabled(bool flag) { }
        public override void SetLayoutAlgorithm(LayoutAlgorithm l) => Layout = l;
        public override void SetPluginState(PluginState state) => Plugins = state;
        /// <summary>
        /// The flag is dropped in this stub and nothing else here reads it. On Android it decides
        /// whether a page may ask the chrome client for a new window.
        /// </summary>
        public override void SetSupportMultipleWindows(bool support) { }
        /// <summary>
        /// The flag is dropped in this stub. On Android it decides whether pages may ask for the
        /// device's location through the chrome client.
        /// </summary>
        public override void SetGeolocationEnabled(bool flag) { }
    }

    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public partial class WebView : Android.Widget.AbsoluteLayout
    {
        static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        readonly List<(string url, string html)> history = new List<(string, string)>();
        int current = -1;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual WebSettings Settings { get; } = new StandInWebSettings();
        public virtual WebViewClient WebViewClient { get; private set; } = new WebViewClient();
        public virtual WebChromeClient WebChromeClient { get; private set; }
        public virtual string Url => current >= 0 ? history[current].url : null;
        public virtual string Title { get; private set; }
        public virtual int Progress { get; private set; }
        /// <summary>
        /// Fixed at 1 in this stub, since nothing is laid out or zoomed. On Android it reports the
        /// page's current zoom factor.
        /// </summary>
        public virtual float Scale => 1f;
        /// <summary>The HTML last handed to LoadData or LoadDataWithBaseURL.</summary>
        public string Data { get; private set; }
        /// <summary>The page's text, its tags left out.</summary>
        public string Text { get; private set; }
        /// <summary>The page's links: each one's text and address.</summary>
        public IReadOnlyList<(string text, string url)> Links { get; private set; } = Array.Empty<(string, string)>();

        public virtual void SetWebViewClient(WebViewClient client) => WebViewClient = client ?? new WebViewClient();
        public virtual void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;
        public virtual void AddJavascriptInterface(Java.Lang.Object @object, string name) => interfaces[name] = @object;
        public virtual void RemoveJavascriptInterface(string name) => interfaces.Remove(name);
        /// <summary>
        /// Does nothing here. Every load in this stub is fetched and shown before the call that
        /// started it returns, so no load is ever in progress to stop. On Android it halts the page
        /// still loading.
        /// </summary>
        public virtual void StopLoading() { }
        public virtual void ClearCache(bool includeDiskFiles) { }

        public virtual void LoadUrl(string url) => LoadUrl(url, null);
        /// <summary>As on Android, an address loaded by the app is not offered to the client's ShouldOverrideUrlLoading; a script (javascript:) has no engine to run in.</summary>
        public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            if (url?.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) == true) return;
            Navigate(url, Fetch(url, additionalHttpHeaders));
        }
        public virtual void LoadData(string data, string mimeType, string encoding) { Data = data; Navigate("data:" + mimeType, data); }
        /// <summary>
        /// The encoding and historyUrl are not used here, and the page goes into history under
        /// baseUrl, or about:blank when that is null. On Android, historyUrl is the address kept
        /// for the history entry.
        /// </summary>
        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { Data = data; Navigate(baseUrl ?? "about:blank", data); }
        /// <summary>
        /// The post data is dropped here, and the address is fetched with a plain GET through
        /// LoadUrl. On Android this sends postData in a POST request.
        /// </summary>
        public virtual void PostUrl(string url, byte[] postData) => LoadUrl(url);

        /// <summary>A user's tap on a link of the page: the client may take it over, else the page goes there.</summary>
        public void FollowLink(string url)
        {
            if (url.StartsWith("input:file:"))
                WebChromeClient?.OnShowFileChooser(this, new FilesChosen(files =>
                {
                    // The field shows the names of the files chosen.
                    var name = url["input:file:".Length..];
                    chosenFiles[name] = files;
                    Links = Links.Select(l => l.url == url ? ($"{name}: {string.Join(", ", files.Select(f => f.LastPathSegment))}", url) : l).ToList();
                }), new FileFieldParams());
            else if (url == "input:submit")
                Navigate(formAction, Post(formAction));
            else if (!WebViewClient.ShouldOverrideUrlLoading(this, new WebResourceRequest(url, gesture: true)))
                Navigate(url, Fetch(url, null));
        }

        // The page's form: where it posts, and the files chosen for its file fields.
        string formAction;
        readonly Dictionary<string, Android.Net.Uri[]> chosenFiles = new Dictionary<string, Android.Net.Uri[]>();

        // Posts the files chosen (multipart, each under its field's name); the answer is the next page.
        string Post(string url) => Page(() =>
        {
            var content = new System.Net.Http.MultipartFormDataContent();
            foreach (var (name, files) in chosenFiles)
                foreach (var file in files.Where(f => f != null))
                    content.Add(new System.Net.Http.StreamContent(Context.ContentResolver.OpenInputStream(file) ?? System.IO.Stream.Null), name, file.LastPathSegment);
            return new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, url) { Content = content };
        });

        sealed class FilesChosen : Java.Lang.Object, IValueCallback
        {
            readonly Action<Android.Net.Uri[]> chosen;
            public FilesChosen(Action<Android.Net.Uri[]> chosen) { this.chosen = chosen; }
            public void OnReceiveValue(Java.Lang.Object value) => chosen(((value as Android.OS.JavaObjectWrapper)?.Value as object[])?.OfType<Android.Net.Uri>().ToArray() ?? Array.Empty<Android.Net.Uri>());
        }

        sealed class FileFieldParams : WebChromeClient.FileChooserParams
        {
            public override FileChooserMode Mode => FileChooserMode.Open;
            public override Intent CreateIntent() => new Intent(Intent.ActionGetContent).SetType("*/*").AddCategory(Intent.CategoryOpenable);
        }

        void Navigate(string url, string html)
        {
            if (current < history.Count - 1) history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add((url, html));
            current = history.Count - 1;
            Show(url, html);
        }

        // The page at a web address.
        string Fetch(string url, IDictionary<string, string> headers)
        {
            // Only addresses beginning with http (so also https) are fetched in this stub. A
            // file:, content: or other address gives a null page, shown empty with no title and no
            // links, where Android would load that content.
            if (url == null || !url.StartsWith("http", StringComparison.OrdinalIgnoreCase)) return null;
            return Page(() =>
            {
                var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url);
                foreach (var header in headers ?? new Dictionary<string, string>())
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                return request;
            });
        }

        // The page a request answers, or why there is none (as its title).
        static string Page(Func<System.Net.Http.HttpRequestMessage> request)
        {
            try
            {
                using var message = request();
                using var response = http.Send(message);
                var text = new System.IO.StreamReader(response.Content.ReadAsStream()).ReadToEnd();
                // A failed status is kept only as a title such as "404 Not Found", and the
                // server's body is dropped. Neither OnReceivedHttpError nor OnReceivedError is
                // called here, while Android reports HTTP and network errors to the client through
                // them.
                return response.IsSuccessStatusCode ? text : $"<title>{(int)response.StatusCode} {response.ReasonPhrase}</title>";
            }
            catch (Exception e) when (e is System.Net.Http.HttpRequestException or TaskCanceledException or UriFormatException)
            {
                return $"<title>{System.Net.WebUtility.HtmlEncode(e.Message)}</title>";
            }
        }

        void Show(string url, string html)
        {
            WebViewClient.OnPageStarted(this, url, null);
            Read(url, html);
            Progress = 100;
            WebChromeClient?.OnProgressChanged(this, 100);
            WebViewClient.OnPageFinished(this, url);
        }

        // Keeps the page's title, text and links, as plain text.
        void Read(string url, string html)
        {
            static string Plain(string part) => Regex.Replace(
                System.Net.WebUtility.HtmlDecode(Regex.Replace(part, "<[^>]*>", " ")), @"\s+", " ").Trim();
            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            html ??= "";
            var title = Regex.Match(html, "<title[^>]*>(.*?)</title>", options);
            Title = title.Success ? Plain(title.Groups[1].Value) : null;
            Text = Plain(Regex.Replace(html, "<(head|script|style|title)[^>]*>.*?</\\1>", " ", options));
            var links = Regex.Matches(html, "<a\\s[^>]*href\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>(.*?)</a>", options)
                .Select(m => (Plain(m.Groups[2].Value), Resolve(url, System.Net.WebUtility.HtmlDecode(m.Groups[1].Value)))).ToList();
            var form = Regex.Match(html, "<form[^>]*action\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>(.*?)</form>", options);
            formAction = form.Success ? Resolve(url, System.Net.WebUtility.HtmlDecode(form.Groups[1].Value)) : null;
            chosenFiles.Clear();
            links.AddRange(Regex.Matches(form.Groups[2].Value, "<input[^>]*type=[\"']file[\"'][^>]*name=[\"']([^\"']*)[\"'][^>]*>", options)
                .Select(m => (m.Groups[1].Value, "input:file:" + m.Groups[1].Value)));
            links.AddRange(Regex.Matches(form.Groups[2].Value, "<button[^>]*type=[\"']submit[\"'][^>]*>(.*?)</button>", options)
                .Select(m => (Plain(m.Groups[1].Value), "input:submit")));
            Links = links;
        }

        static string Resolve(string page, string link) =>
            System.Uri.TryCreate(page, UriKind.Absolute, out var pageUri) && System.Uri.TryCreate(pageUri, link, out var linkUri) ? linkUri.ToString() : link;

        public virtual bool CanGoBack() => current > 0;
        public virtual bool CanGoForward() => current < history.Count - 1;
        public virtual void GoBack() { if (CanGoBack()) { current--; Show(history[current].url, history[current].html); } }
        public virtual void ClearHistory() { if (current >= 0) { var page = history[current]; history.Clear(); history.Add(page); current = 0; } }
        public virtual void Destroy() { interfaces.Clear(); }
        public virtual void OnPause() { }
        public virtual void OnResume() { }
        public virtual void PauseTimers() { }
        public virtual void ResumeTimers() { }
        public int InitialScale { get; private set; }
        public virtual void SetInitialScale(int scaleInPercent) => InitialScale = scaleInPercent;
        /// <summary>No script engine runs here: the callback is given null, as for a script that returns nothing.</summary>
        public virtual void EvaluateJavascript(string script, IValueCallback resultCallback) => resultCallback?.OnReceiveValue(null);
    }

    [Register("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public partial class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request?.Url?.ToString());
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnLoadResource(WebView view, string url) { }
        public virtual bool ShouldOverrideKeyEvent(WebView view, KeyEvent e) => false;
        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) { }
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) => handler?.Cancel();
    }

    public interface ICustomViewCallback : IJavaObject { void OnCustomViewHidden(); }

    [Register("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
    public partial class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient() { }
        protected WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
        public virtual void OnShowCustomView(View view, ICustomViewCallback callback) { }
        public virtual void OnShowCustomView(View view, Android.Content.PM.ScreenOrientation requestedOrientation, ICustomViewCallback callback) => OnShowCustomView(view, callback);
        public virtual void OnHideCustomView() { }
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;
        public virtual View VideoLoadingProgressView => null;

        [Register("android/webkit/WebChromeClient$FileChooserParams", DoNotGenerateAcw = true)]
        public abstract class FileChooserParams : Java.Lang.Object
        {
            public abstract FileChooserMode Mode { get; }
            public abstract Intent CreateIntent();
            public static Android.Net.Uri[] ParseResult(int resultCode, Intent data)
            {
                if (resultCode != (int)Android.App.Result.Ok || data == null) return null;
                if (data.ClipData != null)
                    return Enumerable.Range(0, data.ClipData.ItemCount).Select(i => data.ClipData.GetItemAt(i).Uri).Where(u => u != null).ToArray();
                return data.Data != null ? new[] { data.Data } : null;
            }
        }
    }

    public enum FileChooserMode { Open = 0, OpenMultiple = 1, Save = 3 }

    [Register("android/webkit/ConsoleMessage", DoNotGenerateAcw = true)]
    public class ConsoleMessage : Java.Lang.Object
    {
        public ConsoleMessage(string message, string sourceId, int lineNumber) { Message = message; SourceId = sourceId; LineNumber = lineNumber; }
        public string Message { get; }
        public string SourceId { get; }
        public int LineNumber { get; }
    }

    [Register("android/webkit/PermissionRequest", DoNotGenerateAcw = true)]
    public abstract class PermissionRequest : Java.Lang.Object
    {
        public abstract void Deny();
    }

    [Register("android/webkit/CookieManager", DoNotGenerateAcw = true)]
    public class CookieManager : Java.Lang.Object
    {
        static readonly CookieManager instance = new CookieManager();
        readonly Dictionary<string, List<string>> cookies = new Dictionary<string, List<string>>();
        public static CookieManager Instance => instance;
        public virtual void Flush() { }
    }

    [Register("android/webkit/MimeTypeMap", DoNotGenerateAcw = true)]
    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// Only the extensions listed here are known, and any other gives null from
        /// GetMimeTypeFromExtension. Lookups ignore case because of the comparer. Android's map
        /// covers far more types.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif", ["webp"] = "image/webp", ["bmp"] = "image/bmp",
            ["heic"] = "image/heic", ["mp4"] = "video/mp4", ["mov"] = "video/quicktime", ["3gp"] = "video/3gpp", ["webm"] = "video/webm", ["mkv"] = "video/x-matroska",
            ["mp3"] = "audio/mpeg", ["m4a"] = "audio/mp4", ["aac"] = "audio/aac", ["wav"] = "audio/x-wav", ["ogg"] = "audio/ogg", ["pdf"] = "application/pdf",
            ["txt"] = "text/plain", ["html"] = "text/html", ["htm"] = "text/html", ["json"] = "application/json", ["zip"] = "application/zip",
            ["doc"] = "application/msword", ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["ppt"] = "application/vnd.ms-powerpoint", ["pptx"] = "application/vnd.openxmlformats-officedocument.presentationml.presentation",
        };
        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            var path = url.Split('#')[0].Split('?')[0];
            var name = path.Substring(path.LastIndexOf('/') + 1);
            int dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : "";
        }
        public virtual string GetMimeTypeFromExtension(string extension) => extension != null && types.TryGetValue(extension, out var t) ? t : null;
        public virtual string GetExtensionFromMimeType(string mimeType) => types.FirstOrDefault(kv => kv.Value == mimeType).Key;
    }

}

namespace Android.Net.Http
{
    [Register("android/net/http/SslError", DoNotGenerateAcw = true)]
    public class SslError : Java.Lang.Object
    {
        public SslError(SslErrorType error, SslCertificate certificate, string url) { PrimaryError = error; Certificate = certificate; Url = url; }
        public virtual SslErrorType PrimaryError { get; }
        public virtual SslCertificate Certificate { get; }
        public virtual string Url { get; }
    }

    public enum SslErrorType { Notyetvalid = 0, Expired = 1, Idmismatch = 2, Untrusted = 3, DateInvalid = 4, Invalid = 5 }

    [Register("android/net/http/SslCertificate", DoNotGenerateAcw = true)]
    public class SslCertificate : Java.Lang.Object
    {
    }
}

namespace Android.Widget
{
    [Register("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
    public partial class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
