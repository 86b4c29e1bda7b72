/*
 * Holds the string keys for chat message metadata, grouped by content kind (media, gif, document
 * and audio) plus a message link key and deletion keys. Because each key is a const, its text is
 * copied into every assembly that uses it, so changing a value needs those callers rebuilt, or
 * they keep the old key.
 */
namespace Eltaria.DataObject.Push.Payload.Chat.Metadatas
{
    public static class ChatMessageMetadataKeys
    {
        public const string ContentType = "content_type";

        #region Media
        /// <summary>
        /// The constant is named MediaShortId but its key text is just media.
        /// </summary>
        public const string MediaShortId = "media";
        public const string MediaHeight = "media_height";
        public const string MediaWidth = "media_width";
        #endregion
        public const string MessageLink = "message_link";
        #region Gif
        public const string GifName = "gif_name";
        public const string GifProvider = "gif_provider";
        #endregion
        #region Document
        /// <summary>
        /// Document keys describe a file: its name, size, MIME type and extension.
        /// </summary>
        public const string Filename = "filename";
        public const string Size = "size";
        public const string MimeType = "mimetype";
        public const string Extension = "extension";
        /// <summary>
        /// the entity type natural identifier
        /// </summary>
        public const string DocumentLink = "document_link";
        #endregion
        #region Audio
        public const string AudioRecordDuration = "audio_duration";
        public const string AudioSoundWaves = "audio_sound_waves";
        #endregion

        /// <summary>
        /// Deletion keys, kept apart from any content group.
        /// </summary>
        public const string DeleterId = "deleter_id";
        public const string DeleterFullname = "deleter_fullname";
        public const string DeletionType = "deletion_type";
    }
}
