/*
 * A global channel definition: name and description keys alongside the string dictionaries
 * DicoName and DicoDescription, plus a background thumbnail colour and background image URL.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Channel
{
    public class GlobalChannelBaseBuild
    {
        public Guid Id { get; set; }
        public string NameKey { get; set; }
        public string DescriptionKey { get; set; }
        public string BackgroundThumbnailColor { get; set; }
        public string BackgroundImageUrl { get; set; }
        public Dictionary<string, string> DicoName { get; set; }
        public Dictionary<string, string> DicoDescription { get; set; }
    }
}
