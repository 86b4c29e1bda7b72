/*
 * Base of question, answer and reward contents: a new id, culture, text, an active flag and
 * attached media.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Post.Edit.Questionary
{
    public abstract class PostQuestionnaryContentSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Culture { get; set; }
        public string Text { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Starts with one default MediaUploadSdo, not an empty list, so a new content already
        /// holds one media entry.
        /// </summary>
        public IEnumerable<MediaUploadSdo> Medias { get; set; } = new List<MediaUploadSdo>() { new MediaUploadSdo ()};
    }
}
