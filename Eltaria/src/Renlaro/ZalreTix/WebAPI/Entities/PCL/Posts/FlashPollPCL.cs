/*
 * Wraps a flash poll post with a success flag and a message for the caller.
 */
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    public class FlashPollPCL
    {
        public EltariaPostSdo FlashPoll { get; set; }

        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
