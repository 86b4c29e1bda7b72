using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.ContentAdmin
{
    public enum PostDisplayTypeRequest
    {
        /// <summary>
        /// Zero is the default, so an unset request type reads as None rather than as a real post
        /// type.
        /// </summary>
        None = 0,

        // Usage readaction
        Edito = 1,
        /// <summary>
        /// Values are explicit and have gaps. Keep existing numbers unchanged and never reuse a gap
        /// by accident.
        /// </summary>
        Imported = 2,
        News = 3,
        Quiz = 4,

        // Post composite
        Cta = 7,

        // iframe
        Html = 9,

        // Post Ugc écrit par les collaborateurs
        Content = 10,

        /// <summary>
        /// Still declared so that value 11 keeps its meaning and is not reused.
        /// </summary>
        [Obsolete("finalement non utilisé. On ne type pas différemment un post avec video, ils auront une vidéo mais gardent leur type")]
        Video = 11,
        Live = 12,

        // post imported UGC
        UgcLink = 102,
        UgcWrite = 103,
        /// <summary>
        /// Lies outside the 102–108 UGC range, so a range check alone would miss it.
        /// </summary>
        UgcIdea = 8,
        UgcPoll = 105,
        UgcFacebook = 106,
        UgcTwitter = 107,
        UgcLinkedin = 108,

        // Post AdminPoll
        AdminPoll = 109,
    }
}
