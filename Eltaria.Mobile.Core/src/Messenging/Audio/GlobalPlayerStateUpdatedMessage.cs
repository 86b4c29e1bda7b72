/*
 * Messenger message with the global audio player's state: whether it should be shown, whether it
 * is playing, and which post it relates to.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Audio
{
	public class GlobalPlayerStateUpdatedMessage : MvxMessage
	{
		public bool ShouldBeDisplayed { get; set; }
		public bool IsPlaying { get; set; }
		/// <summary>
		/// Nullable, so a state can refer to no post.
		/// </summary>
		public Guid? PostId { get; set; }

		public GlobalPlayerStateUpdatedMessage(object sender, bool shouldBeDisplayed, bool isPlaying, Guid? postId) : base(sender)
		{
			ShouldBeDisplayed = shouldBeDisplayed;
			IsPlaying = isPlaying;
			PostId = postId;
		}
	}
}
