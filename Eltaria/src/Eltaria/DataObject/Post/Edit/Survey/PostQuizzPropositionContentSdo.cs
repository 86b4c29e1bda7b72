/*
 * Holds one culture's display strings for a proposition: a summary, labels, placeholders, a
 * category preview text and three notification texts.
 */
using System;
namespace Eltaria.DataObject.Post.Edit.Survey
{
    public class PostQuizzPropositionContentSdo
    {
        /// <summary>
        /// Defaults to a fresh Guid per instance, and setting it replaces that value.
        /// </summary>
        public System.Guid Id { get; set; } = System.Guid.NewGuid();
        public string Culture { get; set; }
        public string SummaryText { get; set; }
        public string ImageLabel { get; set; }
        public string TitleLabel { get; set; }
        public string TextLabel { get; set; }
        public string TitlePlaceholder { get; set; }
        public string TextPlaceholder { get; set; }
        public string CategoryPreviewText { get; set; }
        public string NotifAcceptedText { get; set; }
        public string NotifRefusedText { get; set; }
        public string NotifWinnerText { get; set; }
    }
}
