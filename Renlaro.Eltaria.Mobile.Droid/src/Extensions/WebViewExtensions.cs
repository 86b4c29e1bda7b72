/*
 * WebView helpers: one builds and runs a JavaScript call from a function name and arguments, and
 * the other enables loading of mixed http and https content, falling back to reflection on older
 * platforms.
 */
using System.Linq;
using Java.Lang;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Stream = System.IO.Stream;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class WebViewExtensions
    {
        /// <summary>
        /// Builds name(args); every argument but the last is wrapped in single quotes with a
        /// trailing comma, and the last is appended bare, so it must already be valid JavaScript.
        /// For example, f with x and 1 gives f('x',1); and no arguments give f();.
        /// </summary>
        public static void EvaluateJavascript(this Android.Webkit.WebView webview, string scriptName, string[] arguments, Android.Webkit.IValueCallback resultCallback)
        {
            var stringBuilder = new StringBuilder(scriptName);
            stringBuilder.Append("(");
            var argsCollection = arguments.Safe<string>();
            var argsCollectionCount = argsCollection.Count();

            for (var i = 0; i < argsCollectionCount; i++)
            {
                if (argsCollectionCount - 1 != i)
                {
                    stringBuilder.Append("'" + arguments[i] + "',");
                                    
                }
                else
                {
                    stringBuilder.Append(arguments[i]);
                }
            }

            stringBuilder.Append(");");

            var script = stringBuilder.ToString();
            webview.EvaluateJavascript(script, resultCallback);
        }

		/// <summary>
		/// Configure mixed content settings in order to allow certain media content to be loaded
		/// If not present, mixed content can't be loaded from http (protocol not https)
		/// </summary>
		/// <param name="webView">the webview in witch you use the settings</param>
        public static void ConfigureMixedContentSettings(this Android.Webkit.WebView webView)
        {
            var majorVersionCode = (int)Android.OS.Build.VERSION.SdkInt;
            
            if (majorVersionCode >= (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                webView.Settings.MixedContentMode = Android.Webkit.MixedContentHandling.CompatibilityMode;                
            }
			else
            {
                // Below Lollipop the setter is looked up on the settings object's runtime class;
                // Java's getMethod throws rather than returning null when the method is absent,
                // and the catch logs that.
                var compatibilityMixedContentMode = webView.Settings.Class;

                try
                {
                    var method = compatibilityMixedContentMode.GetMethod(
						"setMixedContentMode", Integer.Type);
					if (method != null)
					{
						method.Invoke(webView.Settings, (Java.Lang.Object)2);
					}
					
                }
                catch (Java.Lang.Exception ex)
                {
                    AppLogger.Instance.TrackException("WebSettings - Error calling setMixedContentMode", ex);
                }
            }
        }
    }
}
