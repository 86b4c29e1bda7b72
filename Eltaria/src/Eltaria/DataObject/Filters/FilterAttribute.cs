using System;

namespace Eltaria.DataObject.Filters
{
    /// <summary>
    /// Marks a property a list can be filtered on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FilterAttribute : Attribute
    {
    }
}
