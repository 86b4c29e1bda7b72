using System;
using System.Threading;
using Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.Abstractions;

namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor
{
    /// <summary>
    /// The app's rich-text editor, made on first use.
    /// </summary>
    public static class CrossTEditor
    {
        private static readonly Lazy<ITEditor> Implementation = new Lazy<ITEditor>(() => new TEditorImplementation(), LazyThreadSafetyMode.PublicationOnly);

        public static ITEditor Current => Implementation.Value;
    }
}
