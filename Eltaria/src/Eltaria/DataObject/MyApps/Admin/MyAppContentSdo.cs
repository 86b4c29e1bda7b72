/*
 * Culture-specific content of an app: name, publisher, description and web link, an optional media
 * Guid with MedCode, and an IsDefault flag for the entry.
 */
using Eltaria.DataObject.MyApps.Enums;
using System;

namespace Eltaria.DataObject.MyApps.Admin
{
    public class MyAppContentSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Publisher { get; set; }
        public string Description { get; set; }
        public string CultureName { get; set; }
        public string WebLink { get; set; }
        public Guid? MediaId { get; set; }
        public string MedCode { get; set; }
        public bool IsDefault { get; set; }
    }
}
