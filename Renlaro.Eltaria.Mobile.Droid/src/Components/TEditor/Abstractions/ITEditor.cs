/*
 * Disposable contract that shows an HTML editor and asynchronously returns a TEditorResponse.
 * Title, toolbar, focus, CSS and placeholder are optional.
 */
using System;
using System.Threading.Tasks;

namespace Renlaro.Eltaria.Mobile.Droid.Components.TEditor.Abstractions
{
    public interface ITEditor : IDisposable
    {
        Task<TEditorResponse> ShowTEditor(string html, string title = "", ToolbarBuilder toolbarBuilder = null, bool autoFocusInput = false, string css = null, string placeHolder = "");
    }
}
