/*
 * One editable policy text for the admin screen: its label, culture, optional group, text type,
 * current text and default text.
 */
using Eltaria.DataObject.EnumObjects;
using System;

namespace Eltaria.DataObject.Legal.Admin
{
    public class UsagePolicyAdminTextSdo
    {
        public UsagePolicyAdminTextSdo()
        {
        }

        public string Label { get; set; }

        public string Culture { get; set; }

        public Guid? GroupId { get; set; }

        public CguTextTypeSdo CguTextType { get; set; }

        public string Text { get; set; }

        public string DefaultText { get; set; }
    }
}
