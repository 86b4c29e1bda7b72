// Stands in for MvvmCross: a platform-neutral visibility, turned into the view's own by the platform.
namespace MvvmCross.UI
{
    public enum MvxVisibility
    {
        Visible,
        Collapsed,
        Hidden
    }
}
