/*
 * Maps a PostSharePreview onto a PostSharePreviewViewModel, copying its image URL, title,
 * description and caption along with the Google display flag.
 */
using Eltaria.Mobile.Common.Models.Share;

namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions
{
    public static class PostSharePreviewExtensions
    {
        public static PostSharePreviewViewModel ToPostSharePreviewViewModel(this PostSharePreview preview, bool isGoogleDisplay = false)
        {
            if (preview != null)
            {
                return new PostSharePreviewViewModel(
                    preview.ImageUrl,
                    preview.Title,
                    preview.Description,
                    preview.Caption,
                    isGoogleDisplay: isGoogleDisplay);
            }
            else
            {
                // A null preview gets the view model from GetDefault, whatever isGoogleDisplay was
                // passed.
                return PostSharePreviewViewModel.GetDefault();
            }
        }
    }
}
