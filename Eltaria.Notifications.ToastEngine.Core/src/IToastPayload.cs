namespace Eltaria.Notifications.ToastEngine.Core
{
    /// <summary>
    /// The extra content a notification carries beside its text; each alert kind has its own.
    /// </summary>
    public interface IToastPayload
    {
    }
}
