/*
 * A category name tied to a culture name, with a flag marking the default entry.
 */
using System;

namespace Eltaria.DataObject.MyApps.Admin
{
    public class MyAppCategoryContentSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string CultureName { get; set; }
        public bool IsDefault { get; set; }
    }
}
