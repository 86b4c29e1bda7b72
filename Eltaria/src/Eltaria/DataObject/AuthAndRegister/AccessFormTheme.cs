using Eltaria.DataObject.Generic;

namespace Eltaria.DataObject.AuthAndRegister
{
    /// <summary>
    /// Represents the access form theme
    /// </summary>
    public enum AccessFormTheme
    {
        /// <summary>
        /// Dark is 0 and so is the default theme.
        /// </summary>
        Dark,
        Light
    }
}
