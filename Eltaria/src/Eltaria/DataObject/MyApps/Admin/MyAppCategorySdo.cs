/*
 * App category keyed by Id and CompanyId, with a name and an integer Position.
 */
using System;

namespace Eltaria.DataObject.MyApps.Admin
{
    public class MyAppCategorySdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
    }
}
