/*
 * Models a post for internal display: its text with and without mentions, its comments and their
 * total count, its creator and its media. The post and its comments share
 * InternalContentPostCommentCreator for author data. Each media item exposes a download URL that
 * simply mirrors its data URL.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    #region pstListPosts

    public class InternalContentPost
    {
        #region Properties

        public Guid PostId { get; set; }

        public string LongDesc { get; set; }

        public string LongDescWithMentions { get; set; }

        public IEnumerable<InternalContentPostComment> Comments { get; set; }

        /// <summary>
        /// Held apart from Comments, so it can differ from the number of comments actually carried
        /// in that sequence.
        /// </summary>
        public int CommentsTotal { get; set; }

        public InternalContentPostCommentCreator Creator { get; set; }

        public IEnumerable<InternalContentPostMedia> Medias { get; set; }

        public Guid? PscId { get; set; }
        #endregion Properties
    }
    #endregion

    public class InternalContentPostComment
    {
        public InternalContentPostCommentCreator Creator { get; set; }

        public DateTime EditedAt { get; set; }

        public string Text { get; set; }

        public Guid Id { get; set; }
    }

    public class InternalContentPostCommentCreator
    {
        public Guid UserId { get; set; }

        public string ProfileImageUrl { get; set; }

        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Describes one attached media item; the empty constructor lets serializers and object
    /// initializers build it.
    /// </summary>
    public class InternalContentPostMedia
    {
        public InternalContentPostMedia()
        {
        }

        public Guid Id { get; set; }

        public MediaTypePCL MediaType { get; set; }

        public string DataUrl { get; set; }

        /// <summary>
        /// Read-only alias of DataUrl: setting DataUrl changes it too, and it is null whenever
        /// DataUrl is null.
        /// </summary>
        public string DataDownloadUrl
        {
            get
            {
                return this.DataUrl;
            }
        }

        public string DataViewUrl { get; set; }

        public string MediaTitle { get; set; }

        public Guid? MedId { get; set; }

        /// <summary>
        /// Media Provider
        /// </summary>
        public MediaProviderSdo Provider { get; set; }
    }
}
