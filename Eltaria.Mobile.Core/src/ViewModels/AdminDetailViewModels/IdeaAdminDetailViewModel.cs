namespace Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels
{
    /// <summary>
    /// Admin detail of a submitted idea, shown as the detail of any user's post is: the post it is
    /// given, and whether that post carries a link (the screen then shows its open-link button).
    /// </summary>
    public class IdeaAdminDetailViewModel : UscAdminDetailViewModel
    {
    }
}
