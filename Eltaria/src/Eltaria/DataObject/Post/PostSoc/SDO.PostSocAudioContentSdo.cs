/*
 * An audio content type implementing a contract that exposes only a settable Guid.
 */
using System;

namespace Eltaria.DataObject.Post.PostSoc
{
    public class PostSocAudioContentSdo : IPostSocContentSdo
    {
        public Guid Id { get; set; }
    }

    public interface IPostSocContentSdo
    {
        Guid Id { get; set; }
    }
}
