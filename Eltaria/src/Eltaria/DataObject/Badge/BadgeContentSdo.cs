/*
 * Holds one culture's badge name and adds an IsValid check for it.
 */
using System;

namespace Eltaria.DataObject.Badge
{
    public class BadgeContentSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string CultureName { get; set; }
        public bool IsDefault { get; set; }

    }

    public static class BadgeContentSdoExtensions
    {
        /// <summary>
        /// True only when Name and CultureName both hold non-whitespace text. Id and IsDefault are
        /// not checked, and a null badgeContent throws NullReferenceException.
        /// </summary>
        public static bool IsValid(this BadgeContentSdo badgeContent)
        {
            return !string.IsNullOrWhiteSpace(badgeContent.Name) && !string.IsNullOrWhiteSpace(badgeContent.CultureName);
        }
    }
}
