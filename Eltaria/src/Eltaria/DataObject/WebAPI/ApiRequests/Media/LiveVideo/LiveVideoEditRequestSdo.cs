using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Media.LiveVideo
{
    /// <summary>
    /// Edit request for the live video of a post or content group. Step names the one step being
    /// applied.
    /// </summary>
    public class LiveVideoEditRequestSdo
    {
        /// <summary>
        /// SetupLiveOptions is left null here, so check it before reading.
        /// </summary>
        public LiveVideoEditRequestSdo()
        {
            
        }

        /// <summary>
        /// Id of Post or PostContentGroup.
        /// </summary>
        public Guid PotId { get; set; }
        
        /// <summary>
        /// Focused step of the edit.
        /// </summary>
        public LiveVideoEditRequestStepSdo Step { get; set; }
        
        /// <summary>
        /// Set-up options (overrides the provider’s default values), such as  being displayed to everyone, etc
        /// </summary>
        public Dictionary<string, string> SetupLiveOptions { get; set; }

    }
}
