/*
 * Defines an attribute that tags a member with a ValidateModelPropertyType, read back through
 * Type.
 */
using System;
namespace Eltaria.DataObject.Permissions
{
    public class ValidateModelAttribute : Attribute
    {
        public ValidateModelAttribute(ValidateModelPropertyType type)
        {
            Type = type;
        }

        public ValidateModelPropertyType Type { get; }
    }
}
