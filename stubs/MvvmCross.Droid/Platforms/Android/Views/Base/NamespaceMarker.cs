// Stands in for MvvmCross's Android side: a namespace the app imports without using any of its types.
namespace MvvmCross.Platforms.Android.Views.Base
{
    internal static class NamespaceMarker
    {
    }
}
