/*
 * Groups readable privacy settings under one section, with the section enum and a name.
 */
using System.Collections.Generic;
namespace Eltaria.DataObject.PrivacySettings
{
    public class PrivacySettingSectionSdo
    {
        public PrivacySettingSectionNameSdo Section { get; set; }
        public string Name { get; set; }

        public List<PrivacyReadableSettingSdo> Settings { get; set; }
    }
}
