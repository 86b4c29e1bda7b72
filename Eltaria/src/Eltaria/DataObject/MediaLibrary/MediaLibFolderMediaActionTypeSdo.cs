namespace Eltaria.DataObject.MediaLibrary
{
    /// <summary>
    /// Permission applied to the folder
    /// In the correpsonding media library
    /// </summary>
    public enum MediaLibFolderMediaActionTypeSdo
    {
        /// <summary>
        /// Explicit values starting at Read = 0, which is also the default of an unset field.
        /// </summary>
        Read = 0,
        Create = 1,
        Update = 2,
        Delete = 3
    }
}
