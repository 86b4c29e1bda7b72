namespace Eltaria.DataObject.Bonusly
{
    /// <summary>
    /// Enum of the differents fields available to sort on
    /// for Logs Points Action  
    /// </summary>
    public enum BonuslyLogPointsFieldSdo
    {
        /// <summary>
        /// These are sort keys. Receiver is 0.
        /// </summary>
        Receiver,
        BonusDate,
        SocialAction,
        BonusGiven
    }
}
