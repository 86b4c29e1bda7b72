namespace Eltaria.Mobile.Common.Services
{
    /// <summary>
    /// Kinds of the messages AppLogger.LogMessageType writes.
    /// </summary>
    public static class DbConstants
    {
        public enum MessageType
        {
            Temp
        }
    }
}
