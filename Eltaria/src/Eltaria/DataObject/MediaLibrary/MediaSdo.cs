/*
 * A media library item as exchanged in JSON, with camel-case names fixed by JsonProperty. Most
 * fields are stored, but the type flags and ContentType are computed from MimeType on each read.
 * Setting MimeType is therefore the only way to change them, and because they are get-only they
 * are skipped when JSON is read back. A separate namespace holds an extension on
 * MediaContentTypeSdo that tells which content types can carry a provider.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Media;
using System;
using System.Collections.Generic;


namespace Eltaria.DataObject.MediaLibrary
{
    public class MediaLibraryMediaSdo
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }
        [JsonProperty("companyId")]
        public Guid CompanyId { get; set; }
        [JsonProperty("originalName")]
        public string OriginalName { get; set; }
        [JsonProperty("size")]
        public Int64 Size { get; set; }
        [JsonProperty("creationDate")]
        public DateTime CreationDate { get; set; }
        [JsonProperty("lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }
        [JsonProperty("type")]
        public MediaStyleSdo Type { get; set; }
        [JsonProperty("short")]
        public string Short { get; set; }
        [JsonProperty("mimeType")]
        public string MimeType { get; set; }
        [JsonProperty("isInternalMedia")]
        public bool IsInternalMedia { get; set; }
        [JsonProperty("attributes")]
        public Media.MediaAccess.MediaAttributesSdo Attributes { get; set; }
        [JsonProperty("mediaContentTags")]
        public IEnumerable<MediaContentTagSdo> MediaContentTags { get; set; }
        [JsonProperty("creatorId")]
        public Guid? CreatorId { get; set; }

        [JsonProperty("sourceUrl")]
        public Uri SourceUrl { get; set; }
        [JsonProperty("provider")]
        public MediaProviderSdo Provider { get; set; }
        [JsonProperty("isImporting")]
        public bool IsImporting { get; set; }

        /// <summary>
        /// Checks run in a fixed order and the first match wins. For example, video/mp4 fails
        /// IsImage, passes IsVideo and gives Video, while a null or unmatched type such as
        /// application/pdf falls through to Document.
        /// </summary>
        [JsonProperty("contentType")]
        public MediaContentTypeSdo ContentType
        {
            get
            {
                if (IsImage)
                    return MediaContentTypeSdo.Image;
                if (IsVideo)
                    return MediaContentTypeSdo.Video;
                if (IsAudio)
                    return MediaContentTypeSdo.Audio;
                if (IsFolder)
                    return MediaContentTypeSdo.Folder;
                if (IsSharepointFolder)
                    return MediaContentTypeSdo.SharepointFolder;
                if (IsGoogleDriveFolder)
                    return MediaContentTypeSdo.GoogleDriveFolder;

                return MediaContentTypeSdo.Document;
            }
        }

        [JsonProperty("isImage")]
        public bool IsImage
        {
            get
            {
                if (MimeType == null)
                    return false;
                // Prefix match, case-sensitive: image/png matches, Image/PNG does not; the three
                // media checks share this form.
                return MimeType.StartsWith("image/");
            }
        }

        /// <summary>
        /// IsVideo and IsAudio have no JsonProperty, so their JSON names follow the serializer's
        /// settings instead of a fixed camel-case name.
        /// </summary>
        public bool IsVideo
        {
            get
            {
                if (MimeType == null)
                    return false;
                return MimeType.StartsWith("video/");
            }
        }

        public bool IsAudio
        {
            get
            {
                if (MimeType == null)
                    return false;
                return MimeType.StartsWith("audio/");
            }
        }

        [JsonProperty("isFolder")]
        public bool IsFolder
        {
            get
            {
                if (MimeType == null)
                    return false;
                // Folder types need an exact match on the whole string, unlike the prefix checks
                // above, so any added parameter or case change makes the item fall through to
                // Document.
                return MimeType == "application/eltaria.folder";
            }
        }

        [JsonProperty("isSharepointFolder")]
        public bool IsSharepointFolder
        {
            get
            {
                if (MimeType == null)
                    return false;
                return MimeType == "application/eltaria.sharepoint.folder";
            }
        }

        [JsonProperty("isGoogleDriveFolder")]
        public bool IsGoogleDriveFolder
        {
            get
            {
                if (MimeType == null)
                    return false;
                // This value is the MIME type Google Drive uses for folders.
                return MimeType == "application/vnd.google-apps.folder";
            }
        }

        [JsonProperty("isShareable")]
        public bool IsShareable { get; set; }
        [JsonProperty("embedState")]
        public Media.Embed.MediaEmbedStateSdo? EmbedState { get; set; }

        /// <summary>
        /// Folders and LinkedMedias start as empty lists so a new instance can be added to without
        /// a null check.
        /// </summary>
        [JsonProperty("folders")]
        public List<Guid> Folders { get; set; } = new List<Guid>();

        [JsonProperty("linkedMedias")]
        public List<Media.MediaAccess.MediaSdo> LinkedMedias { get; set; } = new List<Media.MediaAccess.MediaSdo>();

        [JsonProperty("thumbnail")]
        public string Thumbnail { get; set; }

        [JsonProperty("externalId")]
        public string ExternalId { get; set; }
    }
}

namespace Eltaria.DataObject.MediaLibrary.MediaContentTypeSdoExtensions
{
    /// <summary>
    /// Lives in its own namespace, so callers must import
    /// Eltaria.DataObject.MediaLibrary.MediaContentTypeSdoExtensions to use it.
    /// </summary>
    public static class MediaContentTypeSdoExtensions
    {
        /// <summary>
        /// Only Video and Audio return true; Image, Document and every folder type return false.
        /// </summary>
        public static bool CanHaveProvider(this MediaContentTypeSdo theType)
        {
            switch (theType)
            {
                case MediaContentTypeSdo.Video:
                case MediaContentTypeSdo.Audio:
                    return true;
                default:
                    return false;
            }
        }
    }

}
