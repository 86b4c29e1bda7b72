/*
 * Holds one culture's texts for a badge criterion, including the remaining-count texts and display
 * flags, and implements IValidModel.
 */
using System;

namespace Eltaria.DataObject.Badge
{
    public class BadgeCriteriaContentSdo : IValidModel
    {
        public Guid Id { get; set; }
        public Guid CriteriaId { get; set; }
        public string RemainText { get; set; }
        public string RemainOneText { get; set; }
        public bool DisplayRemainText { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string CultureName { get; set; }
        public bool IsDefault { get; set; }
        public bool IsRank { get; set; }
        public bool IsLevelLabelOverridable { get; set; }
        public string WofNbWin { get; set; }
        public string WofNbWinMany { get; set; }

        /// <summary>
        /// Only Description is checked, so an entry with a blank Name or CultureName still counts
        /// as valid.
        /// </summary>
        public bool IsValid()
        {
            return !String.IsNullOrWhiteSpace(this.Description);
        }
    }
}
