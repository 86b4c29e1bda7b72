/*
 * Edit request for a poll: the base edit request plus a full-name string, with the constructor
 * forwarding its four arguments unchanged to the base.
 */
using System;

namespace Eltaria.DataObject.Post.Edit
{
    public class PollEditRequestSdo : PostEditRequestSdo
    {
        #region Constructors

        public PollEditRequestSdo() : base() { }
        public PollEditRequestSdo(Guid copId, Guid userId, Guid? postId, bool isAdmin)
            : base(copId, userId, postId, isAdmin)
        { }

        #endregion

        #region Properties

        public string UserFullName { get; set; }

        #endregion
    }
}
