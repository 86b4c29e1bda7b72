/*
 * The abstract base for social action messages. It holds the target network, the post and an
 * optional channel id, and all three are set once by the protected constructor.
 */
using System;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.MessageBus.Messages.SocialActions
{
    public abstract class SocialActionMessage : MvxMessage
    {
        #region Constructors

        /// <summary>
        /// Only derived message types can call this, which keeps every social action message tied
        /// to a network and a post.
        /// </summary>
        protected SocialActionMessage(object sender, SocialNetworkNameSdo targetNetworkType, EltariaPostSdo post, Guid? channelId) : base(sender)
		{
			this.TargetNetworkType = targetNetworkType;
			this.Post = post;
            this.ChannelId = channelId;
		}

        #endregion
        #region Properties

        public SocialNetworkNameSdo TargetNetworkType { get; set; }

		public EltariaPostSdo Post { get; set; }

        public Guid? ChannelId { get; set; }

        #endregion
    }
}
