/*
 * Groups a category's apps, each wrapped in EntityActionsWrapper, copying the category's Id, Name
 * and Position into flat fields.
 */
using Eltaria.DataObject.PermissionScope;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.MyApps.Admin
{
    public class CategoryMyAppListSdo
    {
        public CategoryMyAppListSdo() { }

        /// <summary>
        /// category must be non-null; appList is stored by reference, not copied.
        /// </summary>
        public CategoryMyAppListSdo(MyAppCategorySdo category, List<EntityActionsWrapper<MyAppSdo>> appList)
        {
            CategoryAppList = appList;
            CategoryId = category.Id;
            CategoryName = category.Name;
            CategoryPosition = category.Position;
        }

        /// <summary>
        /// Nullable here, although MyAppCategorySdo.Id is not, so the parameterless constructor
        /// leaves it null.
        /// </summary>
        public Guid? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int CategoryPosition { get; set; }

        public List<EntityActionsWrapper<MyAppSdo>> CategoryAppList { get; set; }
    }
}
