/*
 * Holds a translated title and description, compares instances by the value of both fields, and
 * clones by copying both fields into a new instance.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Translation
{
    public class TranslatedContentSdo : ICloneable
    {
        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Null or any other type compares unequal, and the two strings compare by value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is TranslatedContentSdo objTranslatedContentSdo))
                return false;

            return Title == objTranslatedContentSdo.Title && Description == objTranslatedContentSdo.Description;
        }

        /// <summary>
        /// Combines the hashes of both strings, and a null string hashes to 0. So objects that
        /// Equals treats as equal always get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -2134979814;

            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);

            return hashCode;
        }

        /// <summary>
        /// Strings are immutable, so sharing their references still leaves the copy independent of
        /// the original.
        /// </summary>
        public object Clone()
        {
            return new TranslatedContentSdo { Title = Title, Description = Description };
        }
    }
}
