namespace Eltaria.DataObject.ActionType
{
    /// <summary>
    /// Enum of the different field available to sort on for the list of ActionType custom 
    /// </summary>
    public enum ActionCustomListFieldSdo
    { 
        /// <summary>
        /// These are sort keys, with Name as 0 as the default. The numbers follow the declared
        /// order.
        /// </summary>
        Name,
        Audience,
        LastUpdate,
        Scoring
    }
}
