using System;

namespace Eltaria.DataObject.Audience
{
    /// <summary>
    /// Enum of the different field available to sort on for the list of AudienceList 
    /// </summary>
    public enum AudienceListFieldSdo
    { 
        /// <summary>
        /// These are sort keys. Name is 0 and is the default sort.
        /// </summary>
        Name,        
        LastUpdate,
        AdminName,
        NbUsers,
        IsCalculated,
        IsScoped
    }
}
