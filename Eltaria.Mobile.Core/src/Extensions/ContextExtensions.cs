/*
 * Answers menu questions from the list of mobile menu entries: whether a given menu id is present
 * and whether any admin menu is present. A null list gives false for both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Menus;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Stateful;
using Eltaria.Mobile.Core.Services.Stateless;
using Eltaria.Mobile.Core.ViewModels.Pages;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ContextExtensions
    {

        public static bool IsEnabled(this List<MobileMenuEntrySdo> entries, MobileMenuIdSdo id)
        {
            if (entries == null)
                return false;

            return entries.Any(e => e.MenuId == id);
        }

        public static bool ShouldDisplayAdmin(this List<MobileMenuEntrySdo> entries)
        {
            if (entries == null)
                return false;

            // Admin entries are detected from the text of MenuId.ToString(), so any id whose text
            // contains "MobileAdmin" counts.
            return entries.Any(e => e.MenuId.ToString().Contains("MobileAdmin"));
        }
    }
}
