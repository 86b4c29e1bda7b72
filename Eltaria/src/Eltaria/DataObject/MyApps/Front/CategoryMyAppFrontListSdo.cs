/*
 * Front-end category group: a name and position with its list of MyAppFrontSdo entries.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.MyApps.Front
{
    public class CategoryMyAppFrontListSdo
    {
        public string CategoryName { get; set; }
        public int CategoryPosition { get; set; }

        public List<MyAppFrontSdo> CategoryAppList { get; set; }
    }
}
