namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;
    using Eltaria.DataObject.Extensions;
    using Eltaria.DataObject.Post.Live;

    /// <summary>
    /// The update live state request.
    /// </summary>
    public class UpdateLiveStateRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the new live state.
        /// </summary>
        public string NewLiveState { get; set; }

        /// <summary>
        /// Gets the new live state SDO.
        /// </summary>
        public LiveStateSdo NewLiveStateSdo => NewLiveState.ToEnumSafe(LiveStateSdo.Coming);
    }
}
