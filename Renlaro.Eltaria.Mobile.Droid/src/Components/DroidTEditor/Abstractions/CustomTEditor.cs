/*
 * Builds the editor page as a single HTML string. It reads two embedded resources from this
 * assembly as UTF-8 text and puts the script's contents in place of a marker comment in the HTML.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.Abstractions;
using Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.EditorAssemblies.OocPio;
using Eltaria.Mobile.Droid.Utils;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using Eltaria.Mobile.Core.TEditor.API.Tools;

namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.Abstractions
{
    public class CustomTEditor : global::Eltaria.Mobile.Core.TEditor.API.TEditor
    {
        public string LoadResources()
        {
            var assembly = typeof(CustomTEditor).GetTypeInfo().Assembly;

            // The name must match the resource's manifest name exactly; for an unknown name
            // GetManifestResourceStream returns null and the StreamReader constructor then throws
            // ArgumentNullException.
            Stream stream =
                assembly.GetManifestResourceStream("Renlaro.Eltaria.Mobile.Droid.Components.TEditor.EditorResources.editor.html");

            string editorHTML = "";
            // Disposing the reader also closes the resource stream.
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                editorHTML = reader.ReadToEnd();
            }

            var zssRichEditorJS =
                "";
            stream = assembly.GetManifestResourceStream("Renlaro.Eltaria.Mobile.Droid.Components.TEditor.EditorResources.ZSSRichTextEditor.js");
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                zssRichEditorJS = reader.ReadToEnd();
            }

            // Every occurrence of the marker is replaced with the script text; if the marker is
            // absent, the HTML comes back without the script.
            editorHTML = editorHTML.Replace("<!--editor-->", zssRichEditorJS);

            return editorHTML;
        }
    }
}
