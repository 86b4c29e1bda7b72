/*
 * Builds display state for a post entry and keeps its play button in step with the global audio
 * player. The constructor copies the title, the description and an author line with relative time,
 * reads the post kind (plus poll colours and button text for polls) from the metadata, then takes
 * the post id from the click action the base stored. UpdateAudioDatas compares that id with the
 * player's current item to pick the audio state and label. It runs at construction and, being
 * public, can run again when playback changes.
 */
using Eltaria.DataObject.NewsFeed;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.EmbeddedResources;

using System;
using System.Linq;

namespace Eltaria.Mobile.Core.ViewModels.Newsfeed;

public class NewsFeedPostItemViewModel : NewsfeedItemViewModel
{
    #region Properties

    private Guid _postId;
    public Guid PostId
    {
        get => _postId;
        set => SetProperty(ref _postId, value);
    }

    private string _postTitle;
    /// <summary>
    /// Post title
    /// </summary>
    public string PostTitle
    {
        get => _postTitle;
        set => SetProperty(ref _postTitle, value);
    }

    private string _postDesc;
    /// <summary>
    /// Post desc
    /// </summary>
    public string PostDesc
    {
        get => _postDesc;
        set => SetProperty(ref _postDesc, value);
    }

    private bool _isVideo;
    /// <summary>
    /// Post is a video
    /// </summary>
    public bool IsVideo
    {
        get => _isVideo;
        set => SetProperty(ref _isVideo, value);
    }

    private bool _isAudio;
    /// <summary>
    /// Post is an audio
    /// </summary>
    public bool IsAudio
    {
        get => _isAudio;
        set => SetProperty(ref _isAudio, value);
    }

    private string _pollColor;
    /// <summary>
    /// Poll button color
    /// </summary>
    public string PollColor
    {
        get => _pollColor;
        set => SetProperty(ref _pollColor, value);
    }

    private string _pollButtonText;
    /// <summary>
    /// Poll Button text
    /// </summary>
    public string PollButtonText
    {
        get => _pollButtonText;
        set => SetProperty(ref _pollButtonText, value);
    }

    private string _pollTextColor;
    /// <summary>
    /// poll Text button color
    /// </summary>
    public string PollTextColor
    {
        get => _pollTextColor;
        set => SetProperty(ref _pollTextColor, value);
    }

    private PostSocTypeSdo _postType;
    public PostSocTypeSdo PostType
    {
        get => _postType;
        set => SetProperty(ref _postType, value);
    }

    private string _audioStateBtnText;
    public string AudioStateBtnText
    {
        get => _audioStateBtnText;
        set => SetProperty(ref _audioStateBtnText, value);
    }

    private PodcastStateEnum _audioState;
    public PodcastStateEnum AudioState
    {
        get => _audioState;
        set => SetProperty(ref _audioState, value);
    }
    #endregion
    #region ctr
    public NewsFeedPostItemViewModel(NewsFeedItemExtended item) : base(item)
    {
        PostTitle = item.Content;
        UsernameLabel = $"{item.AuthorFullName} • {item.CreationDate.TimeAgoLocal()}";
        PostDesc = item.SecondaryContent;
        if (item.Metadatas.Safe().Any())
        {
            // A missing key yields a default pair with a null Value, which falls back to Text.
            // Otherwise the value is parsed as an integer, so "2" maps to enum value 2, and a
            // non-numeric string makes int.Parse throw, uncaught here.
            var value = item.Metadatas.Safe().FirstOrDefault(meta => meta.Key == NewsFeedItemMetadataKeySdo.PostSocType).Value?.ToString();
            PostType = value != null ? (PostSocTypeSdo)Enum.ToObject(typeof(PostSocTypeSdo), int.Parse(value)) : PostSocTypeSdo.Text;
            // For kinds other than poll, the poll colours and button text stay null.
            if (PostType == PostSocTypeSdo.poll)
            {
                PollColor = item.Metadatas.FirstOrDefault(meta => meta.Key == NewsFeedItemMetadataKeySdo.HeaderColor).Value?.ToString();
                PollTextColor = item.Metadatas.FirstOrDefault(meta => meta.Key == NewsFeedItemMetadataKeySdo.TextColor).Value?.ToString();
                PollButtonText = item.Metadatas.FirstOrDefault(meta => meta.Key == NewsFeedItemMetadataKeySdo.ButtonText).Value?.ToString();
            }

            // The bool? cast accepts only a boxed bool or null: a missing key gives null and so
            // false, while a value of another type throws InvalidCastException.
            IsVideo = (bool?)item.Metadatas.FirstOrDefault(meta => meta.Key == NewsFeedItemMetadataKeySdo.IsVideo).Value ?? false;

            IsAudio = (bool?)item.Metadatas.FirstOrDefault(meta => meta.Key == NewsFeedItemMetadataKeySdo.IsAudio).Value ?? false;
        }

        // PostId stays Guid.Empty when the click action has no metadata, or when its post id entry
        // is absent or not a valid Guid.
        if (ClickAction?.Metadatas.Safe().Any() == true && Guid.TryParse(ClickAction.Metadatas.FirstOrDefault(meta => meta.Key == ClickActionMetadataKeys.PostId).Value?.ToString(), out Guid postId))
        {
            PostId = postId;
        }

        // Must run after PostId is assigned, since the audio state depends on it.
        UpdateAudioDatas();
    }
    #endregion

    /// <summary>
    /// Maps player state to a state and the label of the next action: this post playing shows the
    /// pause label, this post paused shows resume, and anything else shows play.
    /// </summary>
    public void UpdateAudioDatas()
    {
        var playerItem = XService.Instance.GlobalPlayerClient.GetCurrentGlobalPlayerLightItem();

        // Si l'audio est fermé alors cet audio n'est pas en cours de jouage
        if (playerItem == null || PostId == Guid.Empty)
        {
            AudioState = PodcastStateEnum.AwaitingPlay;
            AudioStateBtnText = PostStrings.TxtPlayPodcastBtnLabel;
            return;
        }

        // Si l'audio est en cours de jouage
        if (playerItem.State == AudioSessionState.Playing && playerItem.PostId == PostId)
        {
            AudioStateBtnText = PostStrings.TxtPausePodcastBtnLabel;
            AudioState = PodcastStateEnum.Playing;
            return;
        }

        // Si l'audio n'est pas en cours de jouage
        if (playerItem.State == AudioSessionState.Paused && playerItem.PostId == PostId)
        {
            AudioStateBtnText = PostStrings.TxtResumePodcastBtnLabel;
            AudioState = PodcastStateEnum.Paused;
            return;
        }


        // Reached when another post is loaded, or when this post's session is neither Playing nor
        // Paused.
        AudioStateBtnText = PostStrings.TxtPlayPodcastBtnLabel;
        AudioState = PodcastStateEnum.AwaitingPlay;
    }
}
