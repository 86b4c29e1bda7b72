/*
 * Groups a badge category's id, name and position with that category's badge list for admin
 * display. The second constructor copies those three values from a BadgeCategorySdo and keeps the
 * given list.
 */
using Eltaria.DataObject.PermissionScope;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge
{
    public class AdminCategorySdo
    {
        public Guid CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int CategoryPosition { get; set; }
        public List<EntityActionsWrapper<BadgeLightSdo>> CategoryBadgeList { get; set; }

        public AdminCategorySdo()
        {

        }

        /// <summary>
        /// Stores the caller's list reference itself, not a copy, and takes no CompanyId because
        /// this type has none. A null category throws NullReferenceException.
        /// </summary>
        public AdminCategorySdo(BadgeCategorySdo category, List<EntityActionsWrapper<BadgeLightSdo>> badgeList)
        {
            this.CategoryBadgeList = badgeList;
            this.CategoryId = category.Id;
            this.CategoryName = category.Name;
            this.CategoryPosition = category.Position;
        }
    }
}
