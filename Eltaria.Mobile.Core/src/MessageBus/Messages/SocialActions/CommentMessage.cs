/*
 * Carries a comment added to or removed from a post, along with its view model, to the bus's
 * comment handler, which reads both below.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.MessageBus.Messages.SocialActions
{
	public class CommentMessage : SocialActionMessage
	{
		/// <summary>
		/// Passed to the post's SetCommentAdded by the handler.
		/// </summary>
		public bool IsAdded { get; set; }
		public CommentViewModel Comment { get; set; }

		public CommentMessage(object sender, SocialNetworkNameSdo targetNetworkType, EltariaPostSdo post, bool isAdded, Guid? channelId, CommentViewModel commentViewModel)
			: base(sender, targetNetworkType, post,channelId)
		{
			IsAdded = isAdded;
			Comment = commentViewModel;
		}
	}
}
