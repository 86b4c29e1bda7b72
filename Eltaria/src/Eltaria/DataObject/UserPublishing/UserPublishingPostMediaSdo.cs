namespace Eltaria.DataObject.UserPublishing
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    /// <summary>
    /// Holds only the asset identifier; the media is referenced by Id.
    /// </summary>
    public class UserPublishingPostMediaSdo
    {
        /// <summary>
        /// Gets or sets the asset Identifier.
        /// </summary>
        /// <value>
        /// The asset <see cref="AssetObject.Id"/> Identifier.
        /// </value>
        public Guid Id { get; set; }
    }
}
