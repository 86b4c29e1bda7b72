/*
 * Plain data object holding a category's identifier, position and text.
 */
using Eltaria.DataObject.Common;
using System;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class CategoryInfoSdo
    {
        /// <summary>
        /// Defaults to a fresh Guid per instance.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        public int Position { get; set; }

        public string Text { get; set; }
    }
}
