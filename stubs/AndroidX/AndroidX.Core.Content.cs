// Stands in for AndroidX Core's content helpers (AndroidX.Core.Content, .Content.Resources):
// ContextCompat and ResourcesCompat hand the call to the platform context and resources.
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id) => context.GetColor(id);
        public static Drawable GetDrawable(Context context, int id) => context.GetDrawable(id);
    }

    /// <summary>Shares an app file under a content uri of the provider's authority.</summary>
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse("content://" + authority + "/" + file.Name);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public class ResourcesCompat : Java.Lang.Object
    {
        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id, theme);
    }
}
