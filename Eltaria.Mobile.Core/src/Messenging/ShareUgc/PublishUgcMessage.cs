/*
 * Describes one user content publication, whether media, idea, external link or poll, with its
 * publication date, publish type and id, and also tracks upload progress for it. Each content kind
 * has its own constructor, and each constructor fills only the members it takes, leaving the rest
 * at their defaults. Members without JsonIgnore are written when the message is serialized with
 * Newtonsoft.Json. The upload flags marked JsonIgnore are left out and come back at their
 * defaults.
 */
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Upload;
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.Messenging.ShareUgc
{
    public class PublishUgcMessage : MvxMessage
    {
        /// <summary>
        /// Uses the fixed string "default" as sender, so the message can be built without a sender
        /// object. It sets no content, and MessageId stays Guid.Empty.
        /// </summary>
        public PublishUgcMessage() : base("default")
        {
        }

        public PublishUgcMessage(object sender, IEnumerable<UploadImageViewModel> images,
            UploadVideoViewModel video,
            UserPhotoVideoContentCreationSdo newUgcContent,
            DateTime publicationDate,
            UgcPublishType type, Guid? messageId = null)
            : base(sender)
        {
            Images = images;
            Video = video;
            // IsVideo is derived only here, and the other constructors leave it false.
            IsVideo = video is not null;
            NewUgcContent = newUgcContent;
            // A caller-supplied id is kept. Otherwise each construction draws a new Guid, so two
            // messages built from the same content still get different ids.
            MessageId = messageId.HasValue ? messageId.Value : Guid.NewGuid();
            PublicationDate = publicationDate;
            PublishType = type;
        }

        public PublishUgcMessage(object sender, UserIdeaCreationSdo newIdeaContent,
            DateTime publicationDate, UgcPublishType type, Guid? messageId = null)
            : base(sender)
        {
            NewUgcContent = newIdeaContent;
            MessageId = messageId.HasValue ? messageId.Value : Guid.NewGuid();
            PublicationDate = publicationDate;
            PublishType = type;
        }

        public PublishUgcMessage(object sender, IEnumerable<UploadImageViewModel> images,
            UserExternalContentCreationSdo newUgcContent, DateTime publicationDate, UgcPublishType type,
            EltariaPostSdo draftPost, bool isBookmark = false, Guid? messageId = null) : base(sender)
        {
            Images = images;
            NewUgcContent = newUgcContent;
            MessageId = messageId.HasValue ? messageId.Value : Guid.NewGuid();
            PublicationDate = publicationDate;
            PublishType = type;
            // Only this external-content constructor sets IsBookmark and LinkDraftPost, and
            // isBookmark defaults to false.
            IsBookmark = isBookmark;
            LinkDraftPost = draftPost;
        }

        public PublishUgcMessage(object sender,
            UserPollCreationSdo newUgcContent, DateTime publicationDate, UgcPublishType type, Guid? messageId = null)
            : base(sender)
        {
            NewUgcContent = newUgcContent;
            MessageId = messageId.HasValue ? messageId.Value : Guid.NewGuid();
            PublicationDate = publicationDate;
            PublishType = type;
        }

        public BaseUserContentCreationSdo NewUgcContent { get; set; }
        public EltariaPostSdo LinkDraftPost { get; set; }

        public Guid MessageId { get; set; }

        public DateTime PublicationDate { get; set; }

        public UgcPublishType PublishType { get; set; }

        public bool IsBookmark { get; set; }
        public UploadVideoViewModel Video { get; set; }
        public bool IsVideo { get; set; }

        public IEnumerable<UploadImageViewModel> Images { get; set; }
        /// <summary>
        /// RetryCount and IsFailed have no JsonIgnore, so they are included when the message is
        /// serialized, unlike the upload flags below.
        /// </summary>
        public int RetryCount { get; set; } = 0;
        public bool IsFailed { get; set; } = false;

        [JsonIgnore]
        public bool DidUploadVideo { get; set; } = false;

        [JsonIgnore]
        public bool DidUploadVideoThumbnail { get; set; } = false;

        [JsonIgnore]
        public int DidUploadImagesCount { get; set; } = 0;

        [JsonIgnore]
        public bool UploadDidFail { get; set; } = false;
    }
}
