using System.ComponentModel;

namespace Eltaria.DataObject.Push
{
    public enum PushGroupKeySdo
    {
        /// <summary>
        /// Each Description is a channel-name pattern, where every %s is filled in with an
        /// identifier. UserCompany takes two of them, the user and then the company; for example,
        /// user 5 in company 9 gives "user-5-company-9".
        /// </summary>
        [Description("user-%s")]
        User,

        [Description("company-%s")]
        Company,

        [Description("postSoc-%s")]
        Post,
        
        [Description("user-%s-company-%s")]
        UserCompany,

        /// <summary>
        /// Competition Room channel (channel who contains all competition related push)
        /// </summary>
        [Description("compRoom-%s")]
        CompetitionRoom,

        /// <summary>
        /// Competition Bot Room channel (channel who contains every events from Competition Bot)
        /// </summary>
        [Description("compBotRoom-%s")]
        CompetitionBotRoom,

        /// <summary>
        /// Company Room channel (channel who contains every events from Company)
        /// </summary>
        [Description("compRoom-%s")]
        CompanyRoom,

        [Description("challenge-%s")]
        Challenge,

        #region ChatEngine
        [Description("chatRoom-%s")]
        ChatRoom,
        #endregion
        /// <summary>
        /// These two channel names have no %s, so there is a single shared channel rather than one
        /// per entity.
        /// </summary>
        [Description("mediaLibraryChannel")]
        MediaLibrary,
        [Description("webDavChannel")]
        WebDav,
        [Description("postLive-%s")]
        PostLive,
        [Description("userRequest-%s")]
        UserRequest,
        PostPrivateOrPublic,
        ReelPrivate,
        Streaming,
        System,
        UserProfileOrPrivate
    }
}
