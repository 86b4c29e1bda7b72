namespace Eltaria.DataObject.Media
{
    using Eltaria.DataObject.Post.PostSoc;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Required informations for MediaServices to manage uploader (async polling)
    /// </summary>
    public class UploaderInfosSdo
    {
        #region Properties

        /// <summary>
        /// Entity the uploaded media are attached to, which the polling uploader uses to find them.
        /// </summary>
        public Guid LinkedEntityId { get; set; }

        /// <summary>
        ///Whether we display images as cards or under each other
        /// </summary>
        public MediaDisplayModeSdo DisplayMode { get; set; }

        public MediaContextInfos ConnectionInfos { get; set; }

        /// <summary>
        ///A list with already uploaded media and new files
        /// </summary>
        public IEnumerable<MediaUploadSdo> MediaList { get; set; }

        /// <summary>
        /// Limits enforced by the uploader for this list.
        /// </summary>
        public MediaLimitSdo MediaLimits { get; set; }

        public MediaTypeSdo Type { get; set; }

        #endregion Properties
    }
}
