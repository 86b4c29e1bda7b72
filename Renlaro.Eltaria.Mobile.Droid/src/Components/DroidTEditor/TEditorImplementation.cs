using System.Threading.Tasks;
using Android.App;
using Android.Webkit;
using Java.Interop;
using Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.Abstractions;
using Eltaria.Mobile.Core.TEditor.API;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor
{
    /// <summary>
    /// Shows the editor page in a web view inside a dialog over the current screen. The page
    /// reports each change of its content, which the editor keeps; OK gives the kept HTML back as
    /// saved, Cancel or closing the dialog gives back the HTML it was opened on, unsaved.
    /// </summary>
    public class TEditorImplementation : BaseTEditor
    {
        public override Task<TEditorResponse> ShowTEditor(string html, string title, ToolbarBuilder toolbarBuilder = null, bool autoFocusInput = false, string css = null, string placeHolder = "")
        {
            var result = new TaskCompletionSource<TEditorResponse>();
            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;

            var editor = new CustomTEditor();
            editor.SetHTML(html, placeHolder, css, toolbarBuilder, autoFocusInput);

            var webView = new WebView(activity);
            webView.Settings.JavaScriptEnabled = true;
            webView.AddJavascriptInterface(new EditorJavascriptInterface(editor), "editorInterface");
            webView.SetWebViewClient(new EditorWebViewClient(editor));
            webView.LoadDataWithBaseURL(null, editor.LoadResources(), "text/html", "utf-8", null);

            var dialog = new AlertDialog.Builder(activity)
                .SetTitle(title)
                .SetView(webView)
                .SetPositiveButton(Ui.TxtOkLabel, (sender, args) => result.TrySetResult(new TEditorResponse { IsSave = true, HTML = editor.InternalHTML }))
                .SetNegativeButton(Ui.TxtCancelLabel, (sender, args) => result.TrySetResult(new TEditorResponse { IsSave = false, HTML = html }))
                .Create();
            dialog.DismissEvent += (sender, args) => result.TrySetResult(new TEditorResponse { IsSave = false, HTML = html });
            dialog.Show();

            return result.Task;
        }

        /// <summary>
        /// Puts the kept content into the page once it has loaded.
        /// </summary>
        private class EditorWebViewClient : WebViewClient
        {
            private readonly CustomTEditor _editor;

            public EditorWebViewClient(CustomTEditor editor)
            {
                _editor = editor;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                view.EvaluateJavascript(_editor.SetContentScript(), null);
            }
        }

        /// <summary>
        /// The page's script calls ContentChanged with its HTML after each edit.
        /// </summary>
        private class EditorJavascriptInterface : Java.Lang.Object
        {
            private readonly CustomTEditor _editor;

            public EditorJavascriptInterface(CustomTEditor editor)
            {
                _editor = editor;
            }

            [Export]
            [JavascriptInterface]
            public void ContentChanged(string html)
            {
                _editor.ContentChanged(html);
            }
        }
    }
}
