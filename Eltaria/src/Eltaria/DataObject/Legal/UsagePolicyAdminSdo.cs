/*
 * Admin view of a usage policy: content, culture, optional group, default flag and its editable
 * texts, with a subclass that adds the last editor.
 */
using Eltaria.DataObject.Legal.Admin;
using Eltaria.DataObject.User;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Legal
{
    public class UsagePolicyAdminSdo
    {
        public UsagePolicyAdminSdo()
        {
            // Texts starts empty so admin code can add entries without a null check.
            Texts = new List<UsagePolicyAdminTextSdo>();
        }

        public String Content { get; set; }

        public String Culture { get; set; }

        public Guid? GroupId { get; set; }

        public bool IsDefault { get; set; }

        public List<UsagePolicyAdminTextSdo> Texts { get; set; }
    }

    public class UsagePolicyAdminWithEditorSdo : UsagePolicyAdminSdo
    {
        public UsagePolicyAdminWithEditorSdo()
        {
        }

        public UserListItemSdo LastEditor { get; set; }
    }
}
