/*
 * Holds one culture's localised name, description, colours and media ids for a channel, and
 * derives an upper-case initial from the name.
 */
using System;
using System.Text.RegularExpressions;

namespace Eltaria.DataObject.Channel.ChannelContent
{
    public class ChannelContentSdo
    {
        public ChannelContentSdo()
        {
        }

        public string CultureName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
        public Guid? MediaId { get; set; }
        public string ThumbnailBackgroundColor { get; set; }
        public string ThumbnailTextColor { get; set; }
        public string WallBackgroundColor { get; set; }
        public Guid? BackgroundMediaId { get; set; }
        public string MediaShort { get; set; }
        public string WallBackgroundMediaShort { get; set; }

        /// <summary>
        /// The regex finds the first ASCII letter anywhere in Name and upper-cases it, so "3d news"
        /// gives 'D'. With no ASCII letter, the first character is returned unchanged, so "42"
        /// gives '4'. An empty Name gives '\0', and a null Name makes Regex.Match throw.
        /// </summary>
        public char GetFirstLetter()
        {
            var m = Regex.Match(Name, "[^a-zA-Z]*([a-zA-Z]).*");

            if (m.Success)
            {
                return m.Groups[1].ToString().ToUpper()[0];
            }
            if (Name.Length > 0)
            {
                return Name[0];
            }

            return '\0';
        }
    }
}
