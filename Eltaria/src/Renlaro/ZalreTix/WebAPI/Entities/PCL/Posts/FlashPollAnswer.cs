/*
 * Carries the Guids of the answers chosen in a flash poll, so several can be sent at once.
 */
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    public class FlashPollAnswer
    {
        public List<Guid> AnswerIds { get; set; }
    }
}
