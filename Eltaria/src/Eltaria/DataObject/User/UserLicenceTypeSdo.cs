namespace Eltaria.DataObject.User
{
    /// <summary>
    /// Type of User
    /// </summary>
    public enum UserLicenceTypeSdo
    {
        /// <summary>
        /// None is 0 and is the value of an unset licence type; the real types start at 1.
        /// </summary>
        None = 0,

        /// <summary>
        /// Registered User
        /// </summary>
        Registered = 1,

        /// <summary>
        /// Standby User
        /// </summary>
        Standby = 2,

        /// <summary>
        /// Newsletter User
        /// </summary>
        Newsletter = 3
    }
}
