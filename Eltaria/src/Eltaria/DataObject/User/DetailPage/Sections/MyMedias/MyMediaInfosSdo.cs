/*
 * Describes one media item of a user: a short media reference, the owning post id, a title, and
 * optional video or audio info.
 */
using System;
using Eltaria.DataObject.Post.PostSoc;

namespace Eltaria.DataObject.User.DetailPage.Sections.MyMedias
{
    public class MyMediaInfosSdo
    {
        public string MedShort { get; set; }
        /// <summary>
        /// The media kind comes from which info object is set, so setting both makes IsVideo and
        /// IsAudio true at once.
        /// </summary>
        public bool IsVideo => MainVideoInfos != null;

        public bool IsAudio => MainAudioInfos != null;

        public MainVideoInfosSdo MainVideoInfos { get; set; }

        public MainAudioInfosSdo MainAudioInfos { get; set; }

        public Guid PotId { get; set; }

        public string Title { get; set; }
    }
}
