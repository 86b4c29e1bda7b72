/*
 * Screen or location identifiers numbered implicitly from Undefined = 0. The PostDetail variants
 * are separate members, so code that matches one of them does not match the others.
 */
namespace Eltaria.Mobile.Common.Models
{
    public enum ViewLocation
    {
        Undefined,
        AccessHome,
        AccessLogin,
        AccessRegister,
        Wall,
        PostDetail,
        PostDetailNews,
        PostDetailUrl,
        PostDetailUsc,
        PostDetailQuizz,
        PostDetailVideo,
        PostDetailPoll,
        PostDetailCreated,
        PostDetailCta,
        PostDetailMedia,
        UserProfile,
        UserDetail,
        ChangeCompany,
        UscAdminDetail,
        IdeaAdminDetail,
        AppMenu,
        MyAccount,
        Root,
        TopTab,
        UgcPopupSettings
    }
}
