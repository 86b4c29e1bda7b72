namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    /// <summary>
    /// Next step after composing a post; ShareNow is the default value.
    /// </summary>
    public enum NextStepType
    {
        /// <summary>
        /// Share the Post Now
        /// </summary>
        ShareNow,

        /// <summary>
        /// Schedule for another Time
        /// </summary>
        Schedule,

        /// <summary>
        /// Cancel
        /// </summary>
        Cancel
    }
}
