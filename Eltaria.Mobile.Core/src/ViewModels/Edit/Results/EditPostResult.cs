/*
 * Carries the outcome of a post edit back to the caller: the post id plus either a user content
 * action or an admin state. Each constructor sets at most one of the two and leaves the other at
 * None. Action can change afterwards only through subclasses.
 */
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.Edit.Results;

public class EditPostResult
{
    public EditPostResult(Guid postId)
    {
        Action = MyContentPostActionResult.None;
        PostId  = postId;
        AdminState = AdminContentActionState.None;
    }
    public EditPostResult(Guid postId, MyContentPostActionResult action)
    {
        Action = action;
        PostId  = postId;
        AdminState = AdminContentActionState.None;
    }
    public EditPostResult(Guid postId, AdminContentActionState adminState)
    {
        Action = MyContentPostActionResult.None;
        PostId = postId;
        AdminState = adminState;
    }

    public MyContentPostActionResult Action { get; protected set; }
       
    public AdminContentActionState AdminState { get; set; }
        
    public Guid PostId { get; set; }
}
