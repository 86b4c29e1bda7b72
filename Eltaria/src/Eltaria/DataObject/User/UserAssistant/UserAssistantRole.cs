namespace Eltaria.DataObject.User.UserAssistant
{
    /// <summary>
    /// CanShare is 0 and is the default role.
    /// </summary>
    public enum UserAssistantRole
    {
        /// <summary>
        ///  user can post on behalf of account owner
        /// </summary>
        CanShare = 0,
        /// <summary>
        /// user can create UGC for the account owner
        /// </summary>
        CanCreateUGC = 1
    }

}
