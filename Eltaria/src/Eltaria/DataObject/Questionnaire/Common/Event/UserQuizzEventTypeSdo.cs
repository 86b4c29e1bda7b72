namespace Eltaria.DataObject.Questionnaire.Common.Event
{
    /// <summary>
    /// Event types operate on user activity
    /// </summary>
    public enum UserQuizzEventTypeSdo
    {
        /// <summary>
        /// User earn the reward
        /// </summary>
        GiveReward
    }
}
