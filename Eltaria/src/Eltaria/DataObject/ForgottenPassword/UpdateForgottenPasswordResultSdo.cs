namespace Eltaria.DataObject.ForgottenPassword
{
    /// <summary>
    /// Whether the new password sent with a reset link's key was saved.
    /// </summary>
    public class UpdateForgottenPasswordResultSdo
    {
        public bool Succeeded { get; set; }
    }
}
