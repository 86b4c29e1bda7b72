/*
 * Plain data object carrying a proposition's labels, placeholders, summary text, a media flag and
 * its categories.
 */
using Eltaria.DataObject.Common;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class PropositionInfoSdo
    {
        /// <summary>
        /// Each instance starts with a fresh Guid unless a setter replaces it.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public bool CanAddMedia { get; set; }
        public string SummaryText { get; set; }
        public string TitlePlaceholder { get; set; }
        public string TextPlaceholder { get; set; }
        /// <summary>
        /// No list is created by default, so this stays null until assigned.
        /// </summary>
        public List<CategoryInfoSdo> CategoryList { get; set; }
        public string ImageLabel { get; set; }
        public string TitleLabel { get; set; }
        public string TextLabel { get; set; }
        public string CategoryPreviewText { get; set; }
    }
}
