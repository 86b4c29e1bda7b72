/*
 * Holds the preview shown before a post is shared: image, title, description and optional caption,
 * plus flags for posting as your own, Google display and scheduling. Each property raises a change
 * notification through SetProperty, so bound views update whenever a value is replaced.
 */
namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

using System;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

public class PostSharePreviewViewModel : BaseViewModel
{
    private string _imageUrl;
    private string _title;
    private string _description;
    private string _caption;
    private Guid? _postSocContentId;
    private bool? _isPostAsYourOwn;
    private bool _shouldShowGoogleDisplay;
    private bool _isScheduled;

    /// <summary>
    /// The optional arguments default to no caption, no own-post choice (null), no content id and
    /// no Google display. IsScheduled is not set here, so it starts false.
    /// </summary>
    public PostSharePreviewViewModel(string imageUrl, string title, string description, string caption = null, bool? isPostAsYourOwn = null, Guid? postSocContentId = null, bool isGoogleDisplay = false)
    {
        this.ImageUrl = imageUrl;
        this.Title = title;
        this.Description = description;
        this.Caption = caption;
        this.IsPostAsYourOwn = isPostAsYourOwn;
        this.PostSocContentId = postSocContentId;
        this.ShouldShowGoogleDisplay = isGoogleDisplay;
    }

    /// <summary>
    /// Used only by GetDefault. The image URL, caption and every flag stay at their defaults of
    /// null or false.
    /// </summary>
    private PostSharePreviewViewModel(string title, string description)
    {
        this.Title = title;
        this.Description = description;
    }

    /// <summary>
    /// Builds a placeholder preview with an empty title and the SharePreviewUnavailable resource
    /// text as its description. Each call returns a new instance.
    /// </summary>
    public static PostSharePreviewViewModel GetDefault() => new(string.Empty, Share.SharePreviewUnavailable);

    public string ImageUrl
    {
        get => _imageUrl;
        set => SetProperty(ref _imageUrl, value);
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public string Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    public Guid? PostSocContentId
    {
        get => _postSocContentId;
        set => SetProperty(ref _postSocContentId, value);
    }

    /// <summary>
    /// Nullable, so a null value keeps "no choice made" apart from an explicit true or false.
    /// </summary>
    public bool? IsPostAsYourOwn
    {
        get => _isPostAsYourOwn;
        set => SetProperty(ref _isPostAsYourOwn, value);
    }

    public bool ShouldShowGoogleDisplay
    {
        get => _shouldShowGoogleDisplay;
        set => SetProperty(ref _shouldShowGoogleDisplay, value);
    }

    /// <summary>
    /// Not set by either constructor, so callers must assign it after construction.
    /// </summary>
    public bool IsScheduled
    {
        get => _isScheduled;
        set => SetProperty(ref _isScheduled, value);
    }
}
