namespace Eltaria.Mobile.Core.ViewModels.Access.RequestAccessErrorMessageHandlers
{
    /// <summary>
    /// Gives the message shown when a request access fails with a known error.
    /// </summary>
    public abstract class RequestAccessErrorMessageHandler
    {
        public abstract string GetErrorMessage();
    }
}
