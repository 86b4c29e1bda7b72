/*
 * Base for ITEditor implementations. Subclasses supply ShowTEditor, which returns a task with the
 * editor's response, and the class carries the standard dispose pattern, with a flag so cleanup
 * runs at most once.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.EditorAssemblies.OocPio;
using Eltaria.Mobile.Core.Exceptions.Callback;
using Eltaria.Mobile.Core.TEditor.API;
using Eltaria.Mobile.Droid.Utils;
using Eltaria.Mobile.EmbeddedResources.Helpers;
using Eltaria.Mobile.Logger.Helpers;
using Eltaria.Mobile.Utils.ExceptionResources;
using Point = System.Drawing.Point;

namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.Abstractions
{
    public abstract class BaseTEditor : ITEditor, IDisposable
    {
        public abstract Task<TEditorResponse> ShowTEditor(string html, string title, ToolbarBuilder toolbarBuilder = null, bool autoFocusInput = false, string css = null, string placeHolder = "");
        private bool disposed = false;

        protected BaseTEditor(){}

        public void Dispose()
        {
            Dispose(true);
            // Once Dispose(true) has run, the finalizer is skipped, so cleanup does not run a
            // second time.
            GC.SuppressFinalize(this);
        }

        ~BaseTEditor()
        {
            // The finalizer passes false, so managed objects are left alone during collection.
            Dispose(false);
        }

        /// <summary>
        /// Subclasses override this to release their own resources.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            // The flag makes second and later calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                }
                disposed = true;
            }
        }
    }
}
