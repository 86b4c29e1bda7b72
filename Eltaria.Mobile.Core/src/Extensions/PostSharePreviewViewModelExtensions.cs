/*
 * Converts between share-preview view models and PostSharePreview models in both directions.
 */
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

namespace Eltaria.Mobile.Core.Extensions;

public static class PostSharePreviewViewModelExtensions
{
    public static PostSharePreview ToPostSharePreview(this PostSharePreviewViewModel viewModel)
    {
        // This direction passes only title, description and image URL, so the caption, the
        // own-post flag and the content id are not carried into the model.
        return new PostSharePreview(viewModel.Title, viewModel.Description, viewModel.ImageUrl);
    }

    public static IList<PostSharePreviewViewModel> ToViewModels(
        this IList<PostSharePreview> previews)
    {
        // Eager mapping: ToList builds one new view model per preview.
        return previews.Select(ToViewModel).ToList();
    }

    public static PostSharePreviewViewModel ToViewModel(this PostSharePreview preview)
    {
        return new PostSharePreviewViewModel(preview.ImageUrl, preview.Title, preview.Description, preview.Caption,
            preview.IsPostAsYourOwn, preview.PostSocContentId);
    }
}
