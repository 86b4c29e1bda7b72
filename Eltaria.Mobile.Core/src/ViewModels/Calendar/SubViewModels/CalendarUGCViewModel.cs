/*
 * Builds the calendar entry for a user-generated post from its content tile, state and creation
 * date. The constructor sets the title and the local time, then reads the type label, the post
 * type and subtype, and any preview image from the tile's concrete type.
 */
namespace Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels
{
    using System;
    using System.Linq;
    using DataObject.Content.Tiles;
    using DataObject.Content.Tiles.UserContents;
    using DataObject.Post;
    using EmbeddedResources;
    using Extensions;

    public class CalendarUGCViewModel : CalendarItemSubViewModel
    {
        private PostSocStateSdo _state;
        private string _title;
        private string _ugcTypeLabel;
        private PostSocTypeSdo _postSocType;
        private PostSocSubtypeSdo? _postSocSubType;

        /// <summary>
        /// contentTileSdo must not be null, because its Texts are read first; tile types not listed
        /// leave UgcTypeLabel null and the type fields at their defaults.
        /// </summary>
        public CalendarUGCViewModel(ContentTileSdo contentTileSdo, PostSocStateSdo postState, DateTime date)
        {
            // Falls back to the body text when the title is null or empty.
            Title = string.IsNullOrEmpty(contentTileSdo.Texts.Title) ? contentTileSdo.Texts.Body : contentTileSdo.Texts.Title;

            ScheduledTime = date.ToLocalTime();
            State = postState;

            switch (contentTileSdo)
            {
                case UserPhotoVideoContentTileSdo photoVideo:
                    UgcTypeLabel = Calendar.TxtUgcContentLabel;

                    // The image fields are set only when the first image is non-null; with 3
                    // images the label is "+2".
                    if (photoVideo.Images != null && photoVideo.Images.FirstOrDefault() != null)
                    {
                        ImageUrl = photoVideo.Images.FirstOrDefault();
                        IsMultiphoto = photoVideo.TotalImagesCount > 1;
                        IsMultiphotoLabel = "+" + (photoVideo.TotalImagesCount - 1);
                        IsVideo = photoVideo.HasVideo;
                    }
                    
                    PostSocType = photoVideo.PostSocType;
                    PostSocSubType = photoVideo.PostSocSubtype;
                    
                    break;

                // Idea tiles set no image fields.
                case UserIdeaContentTileSdo idea:
                    UgcTypeLabel = Calendar.TxtUgcIdeaLabel;
                    
                    PostSocType = idea.PostSocType;
                    PostSocSubType = idea.PostSocSubtype;
                    
                    break;

                case UserExternalContentTileSdo external:
                    UgcTypeLabel = Calendar.TxtUgcContentLabel;
                    
                    PostSocType = external.PostSocType;
                    PostSocSubType = external.PostSocSubtype;
                    
                    // External tiles get only the first image, with no multiphoto or video flags,
                    // unlike in CalendarShareViewModel.
                    if (external.Images != null)
                    {
                        ImageUrl = external.Images.FirstOrDefault();
                    }

                    break;

                // Poll tiles set no image here, whereas CalendarShareViewModel shows a poll's
                // first image.
                case UserPollContentTileSdo poll:
                    UgcTypeLabel = Calendar.TxtUgcPollLabel;
                    
                    PostSocType = poll.PostSocType;
                    PostSocSubType = poll.PostSocSubtype;

                    break;
            }
        }

        public PostSocStateSdo State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string UgcTypeLabel
        {
            get => _ugcTypeLabel;
            set => SetProperty(ref _ugcTypeLabel, value);
        }

        public PostSocTypeSdo PostSocType
        {
            get => _postSocType;
            set => SetProperty(ref _postSocType, value);
        }

        /// <summary>
        /// Nullable; it stays null for tile types not listed in the constructor.
        /// </summary>
        public PostSocSubtypeSdo? PostSocSubType
        {
            get => _postSocSubType;
            set => SetProperty(ref _postSocSubType, value);
        }
    }
}
