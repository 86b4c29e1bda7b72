namespace Eltaria.Mobile.Core.ViewModels.User
{
    /// <summary>
    /// Lets a picture list hold an add button next to picture entries.
    /// </summary>
    public enum UserProfilePictureViewModelType
    {
        /// <summary>
        /// Picture
        /// </summary>
        Picture,

        /// <summary>
        /// AddButton
        /// </summary>
        AddButton
    }
}
