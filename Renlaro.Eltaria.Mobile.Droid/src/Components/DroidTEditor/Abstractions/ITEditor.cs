/*
 * Contract for showing an HTML text editor asynchronously, with optional title, toolbar, CSS and
 * placeholder, returning the editor's response through the task; implementations are disposable.
 */
using Eltaria.Mobile.Core.TEditor.API;
using System;
using System.Threading.Tasks;

namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.Abstractions
{
    public interface ITEditor : IDisposable
    {
        Task<TEditorResponse> ShowTEditor(string html, string title = "", ToolbarBuilder toolbarBuilder = null, bool autoFocusInput = false,
            string css = null, string placeHolder = "");
    }
}
