namespace Eltaria.DataObject.User.Synchronization
{
    public enum ScimGlobalResult
    {
        /// <summary>
        /// The values from SwitchToDefaultOperation on depend on position: SwitchToDefaultOperation
        /// is 4 and SwitchToSynchronizeOperation is 5.
        /// </summary>
        Success = 0,
        Failed,
        InvalidOperation,
        InvalidValueForIsActive,
        /// <summary>
        /// 1 or 0
        /// </summary>
        SwitchToDefaultOperation,
        /// <summary>
        /// Any non 1 or 0 value
        /// </summary>
        SwitchToSynchronizeOperation
    }
}
