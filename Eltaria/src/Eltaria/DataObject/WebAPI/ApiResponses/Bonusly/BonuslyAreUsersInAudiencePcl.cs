using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Bonusly
{
    /// <summary>
    /// Whether the given users are in the Bonusly audience.
    /// </summary>
    public class BonuslyAreUsersInAudiencePcl : ControllerResponsePcl
    {
        public bool AreAllUsersInBonuslyAudience { get; set; }

        /// <summary>
        /// The given users who are in the audience.
        /// </summary>
        public List<Guid> AreUsersInBonuslyAudience { get; set; }

        /// <summary>
        /// The text to show when only part of the users are in the audience.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
