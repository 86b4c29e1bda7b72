namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    /// <summary>
    /// This enathe type of informations for a specific ranking position
    /// </summary>
    public enum ChallengeUserFocusedDashboardTypeSdo
    {
        /// <summary>
        /// The default case
        /// </summary>
        None,

        /// <summary>
        /// User 1st of challenge
        /// </summary>
        User1st,

        /// <summary>
        /// User 2nd and 3rd of challenge
        /// </summary>
        User2nd3rd,

        /// <summary>
        /// User 4th to 10th of challenge
        /// </summary>
        User4th10th,

        /// <summary>
        /// user above 10th
        /// </summary>
        UserNth,

        /// <summary>
        /// User regisstered to the challenge but doesn't have points
        /// </summary>
        UserHasNoPoints,

        /// <summary>
        ///  User doesn't registered to the challenge
        /// </summary>
        UserNotRegistered,
        SimpleChart,
        SocialActivitySummary,
        SocialPostsSummary,
        SocialReachSummary,
        TopItems,
        TopMembers,
        UserFirstN
    }
}
