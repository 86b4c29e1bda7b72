/*
 * Extends the controller response with the edited post, a list of available actions and two flags;
 * none of the constructors set these, so they stay null or false until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post.Edit;
using Eltaria.DataObject.Post.UserActions;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post.Edit
{
    public class PostEditResponsePcl : ControllerResponsePcl
    {
        public PostEditResponsePcl(bool s) : base(s) { }
        public PostEditResponsePcl(bool s, string m) : base(s, m) { }
        public PostEditResponsePcl() { }

        public PostEditSdo EditedPost { get; set; }
        public bool PostCanBeSuggest { get; set; }
        public List<PostActionSdo> AvailableActions { get; set; }
        public bool CanEditAudience { get; set; } 
    }
}
