namespace Eltaria.Mobile.Core.TEditor.API
{
    /// <summary>
    /// The editor page's state, the same on every platform: the HTML being edited (kept here as
    /// the page reports each change), the text shown while it is empty, the styles and the
    /// toolbar's tools. Each platform loads the page and shows it.
    /// </summary>
    public abstract class TEditor
    {
        public string InternalHTML { get; set; } = string.Empty;

        public string PlaceHolder { get; set; } = string.Empty;

        public string CustomCss { get; set; }

        public bool AutoFocusInput { get; set; }

        public ToolbarBuilder Toolbar { get; set; }

        /// <summary>
        /// Opens the editor on html.
        /// </summary>
        public void SetHTML(string html, string placeHolder = "", string css = null, ToolbarBuilder toolbar = null, bool autoFocusInput = false)
        {
            InternalHTML = html ?? string.Empty;
            PlaceHolder = placeHolder ?? string.Empty;
            CustomCss = css;
            AutoFocusInput = autoFocusInput;
            Toolbar = toolbar;
        }

        /// <summary>
        /// Called by the page each time its content changes.
        /// </summary>
        public void ContentChanged(string html)
        {
            InternalHTML = html ?? string.Empty;
        }

        /// <summary>
        /// The script that puts the kept content, styles and placeholder into the loaded page.
        /// </summary>
        public string SetContentScript()
        {
            return $"editor.setContent({Quote(InternalHTML)}, {Quote(PlaceHolder)}, {Quote(CustomCss ?? string.Empty)}, {(AutoFocusInput ? "true" : "false")});";
        }

        private static string Quote(string value)
        {
            return "'" + value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/") + "'";
        }
    }
}
