/*
 * Carries one post id, set by the public constructor. Its setter is private, so other code cannot
 * change it.
 */
using System;

namespace Eltaria.Mobile.Core.Services.SignalR.Models
{
    public class SignalRPostInfos
    {
        private SignalRPostInfos()
        { }

        public SignalRPostInfos(Guid postId)
        {
            PostId = postId;
        }

        public Guid PostId { get; private set; }
    }
}
