/*
 * Media item of a post detail with a short text, order, external URL and three optional video or
 * audio descriptions, plus a check that combines their providers' bandwidth flags.
 */
using System.ComponentModel;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Media.Thumbnail;
using Eltaria.DataObject.Post.PostSoc;

namespace Eltaria.DataObject.Post.Detail
{
	public class DetailMediaSdo
	{
		public string Short { get; set; }
		public ChainedMediaVideoModelSdo VideoInfos { get; set; }
		public int Order { get; set; }
		public string ExternalUrl { get; set; }
		public MainVideoInfosSdo MainVideoInfos { get; set; }
		public MainAudioInfosSdo MainAudioInfos { get; set; }

		/// <summary>
		/// Returns true as soon as any of the three descriptions has an embed provider whose own
		/// check is true. A null description or provider counts as false, so a media item with none
		/// returns false.
		/// </summary>
		public bool AvoidPublicSharingBandwithCost()
		{
			if (VideoInfos?.EmbedMediaProvider?.AvoidPublicSharingBandwithCost() == true)
			{
				return true;
			}
			if (MainVideoInfos?.EmbedMediaProvider?.AvoidPublicSharingBandwithCost() == true)
			{
				return true;
			}
			if (MainAudioInfos?.EmbedMediaProvider?.AvoidPublicSharingBandwithCost() == true)
			{
				return true;
			}
			return false;
		}
	}
}
