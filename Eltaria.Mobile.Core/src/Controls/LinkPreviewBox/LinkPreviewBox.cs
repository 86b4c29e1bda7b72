/*
 * Detects the first URL in text the user is typing, fetches its Open Graph data and raises
 * PreviewFound with a PostSharePreview. After one preview is found, no further previews are looked
 * up until RemovePreview resets the flag. Activate/DeactivateSearchingPreview switch the search on
 * and off. Failures, including cancellation through the token, are logged and swallowed, so
 * callers never see an exception.
 */
using System.Threading;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.UserPublishing;

namespace Eltaria.Mobile.Core.Controls.LinkPreviewBox
{
	public class LinkPreviewBox
	{
		#region Statics

		private static readonly object Instancelock = new object();

		private static LinkPreviewBox _instance;

		public static LinkPreviewBox Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (Instancelock)
					{
						if (_instance == null)
						{
							_instance = new LinkPreviewBox();
						}
					}
				}

				return _instance;
			}
		}

		public event EventHandler<PostSharePreview> PreviewFound;

		#endregion

		#region Variables

		private bool _previewFound;

		bool _isSearchingPreviewEnabled;

		#endregion

		#region Contructor

		public LinkPreviewBox()
		{
			_isSearchingPreviewEnabled = true;
		}

		#endregion


		public async Task SearchForLinkPreview(string text, int cursorPosition, SocialNetworkNameSdo socialNetwork, CancellationToken ct)
		{
			try
			{
				//If first or after breaking char...
				if (_isSearchingPreviewEnabled
				    && !_previewFound
				    && cursorPosition == text.Length
				    && text[text.Length - 1].IsLineBreakOrSpace())
				{
					// Attempts to extract URL
					var firstUrl = text.ExtractFirstUrl();

					if (firstUrl.IsNotNullOrWhiteSpace())
					{
						var preview = await UserPublishingService.Instance.GetUrlInfos(firstUrl, socialNetwork, ct);

						PreviewFound?.Invoke(this, new PostSharePreview(preview.WebsiteOgTags.Title, preview.WebsiteOgTags.Description, preview.WebsiteOgTags.Image, url:firstUrl));
						// The flag is set only after the fetch and the event have succeeded, so a
						// failed request leaves it false and the next qualifying keystroke tries
						// again.
						_previewFound = true;
					}
				}
			}
			catch (Exception e)
			{
				AppLogger.Instance.TrackException(e);
			}
		}

		public void RemovePreview()
		{
			_previewFound = false;
		}

		public void ActivateSearchingPreview()
		{
			_isSearchingPreviewEnabled = true;
		}

		public void DeactivateSearchingPreview()
		{
			_isSearchingPreviewEnabled = false;
		}
	}
}
