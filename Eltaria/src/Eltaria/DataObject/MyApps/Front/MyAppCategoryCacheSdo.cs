using System;

namespace Eltaria.DataObject.MyApps.Front
{
    /// <summary>
    /// Cached category used to group and order apps.
    /// </summary>
    public class MyAppCategoryCacheSdo
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public int Position { get; set; }
    }
}
