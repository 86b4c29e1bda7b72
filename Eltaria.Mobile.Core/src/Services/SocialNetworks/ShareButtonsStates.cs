/*
 * Holds, for one post, the button for each share, like or comment action it offers per network.
 * Each button is a SocialPostButtonSdo, left null when the post has none; a network that offers
 * several likes gets a list of reactions instead. Each button's enabled flag is kept in a separate
 * boolean, so a button can be present and still be turned off. The class has no logic; every
 * property is set and read as given.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    /// <summary>
    /// The share, like and comment buttons a post offers on each network: the post's button for
    /// each action (null when it has none), the reactions when a network offers several likes,
    /// and whether each button is enabled.
    /// </summary>
    public class ShareButtonsStates
    {
        /// <summary>
        /// Each *State property is one action on one network, null when the post does not offer it.
        /// </summary>
        public SocialPostButtonSdo CmsShareState { get; set; }

        public SocialPostButtonSdo EltariaLikeState { get; set; }

        public SocialPostButtonSdo EltariaShareState { get; set; }

        public SocialPostButtonSdo FacebookLikeState { get; set; }

        public SocialPostButtonSdo FacebookShareState { get; set; }

        public SocialPostButtonSdo FacebookWorkplaceShareState { get; set; }

        public SocialPostButtonSdo GoogleShareState { get; set; }

        public SocialPostButtonSdo InstagramLikeState { get; set; }

        public SocialPostButtonSdo InstagramShareState { get; set; }

        public SocialPostButtonSdo InternalLinkCopyShareState { get; set; }

        public SocialPostButtonSdo LinkedInShareState { get; set; }

        /// <summary>
        /// The only comment button here, and LinkedIn's only single button besides share.
        /// </summary>
        public SocialPostButtonSdo LinkedinComment { get; set; }

        public SocialPostButtonSdo MailShareState { get; set; }

        public SocialPostButtonSdo NativeMobileShareState { get; set; }

        public SocialPostButtonSdo TeamsShareState { get; set; }

        public SocialPostButtonSdo TwitterLikeState { get; set; }

        public SocialPostButtonSdo TwitterShareState { get; set; }

        public SocialPostButtonSdo ViadeoLikeState { get; set; }

        public SocialPostButtonSdo ViadeoShareState { get; set; }

        public SocialPostButtonSdo VkontakteLikeState { get; set; }

        public SocialPostButtonSdo VkontakteShareState { get; set; }

        public SocialPostButtonSdo WhatsAppShareState { get; set; }

        public SocialPostButtonSdo XingLikeState { get; set; }

        public SocialPostButtonSdo XingShareState { get; set; }

        public SocialPostButtonSdo YammerLikeState { get; set; }

        public SocialPostButtonSdo YammerShareState { get; set; }

        /// <summary>
        /// Filled only when a network offers several likes; null means it offers none.
        /// </summary>
        public List<SocialPostButtonSdo> FacebookReactions { get; set; }

        /// <summary>
        /// LinkedIn has reactions but no single like button or like flag.
        /// </summary>
        public List<SocialPostButtonSdo> LinkedinReactions { get; set; }

        public List<SocialPostButtonSdo> TwitterReactions { get; set; }

        public List<SocialPostButtonSdo> ViadeoReactions { get; set; }

        public List<SocialPostButtonSdo> VkontakteReactions { get; set; }

        public List<SocialPostButtonSdo> XingReactions { get; set; }

        public List<SocialPostButtonSdo> YammerReactions { get; set; }

        /// <summary>
        /// The enabled flags are separate from the buttons, so a present button can be off and a
        /// flag can be set with no button.
        /// </summary>
        public bool InternalLinkCopyEnabled { get; set; }

        public bool IsCmsShareEnabled { get; set; }

        public bool IsFaceBookShareEnabled { get; set; }

        public bool IsFacebookWorkplaceShareEnabled { get; set; }

        public bool IsGoogleShareEnabled { get; set; }

        /// <summary>
        /// Instagram has a like button and flag but no reactions list.
        /// </summary>
        public bool IsInstagramLikeEnabled { get; set; }

        public bool IsInstagramShareEnabled { get; set; }

        public bool IsLinkedInShareEnabled { get; set; }

        public bool IsMailEnabled { get; set; }

        public bool IsNativeMobileEnabled { get; set; }

        public bool IsTeamsShareEnabled { get; set; }

        public bool IsTwitterLikeEnabled { get; set; }

        public bool IsTwitterShareEnabled { get; set; }

        public bool IsViadeoLikeEnabled { get; set; }

        public bool IsViadeoShareEnabled { get; set; }

        public bool IsVkontakteLikeEnabled { get; set; }

        public bool IsVkontakteShareEnabled { get; set; }

        /// <summary>
        /// The only flag here without a matching button property.
        /// </summary>
        public bool IsWechatShareEnabled { get; set; }

        public bool IsWhatsAppShareEnabled { get; set; }

        public bool IsXingLikeEnabled { get; set; }

        public bool IsXingShareEnabled { get; set; }

        public bool IsYammerLikeEnabled { get; set; }

        public bool IsYammerShareEnabled { get; set; }
    }
}
