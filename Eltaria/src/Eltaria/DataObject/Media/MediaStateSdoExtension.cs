namespace Eltaria.DataObject.Media
{
    using System.Collections.Generic;

    /// <summary>
    /// Helpers that classify a MediaStateSdo value into the upload and publish phases.
    /// </summary>
    public static class MediaStateSdoExtension
    {
        #region Fields

        /// <summary>
        /// States from which publishing may be attempted or retried. Published and Removed are left
        /// out, so a finished or deleted media is never republished.
        /// </summary>
        private static readonly List<MediaStateSdo> _eligibleStates = new List<MediaStateSdo>
        {
            MediaStateSdo.Temp,
            MediaStateSdo.Waiting,
            MediaStateSdo.Error
        };

        #endregion Fields

        #region Methods

        /// <summary>
        /// Indicates if it is the final state : if the media is online.
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static bool IsUploaded(this MediaStateSdo ms)
        {
            return MediaStateSdo.Published == ms;
        }

        /// <summary>
        /// Indicates if the media is removed.
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static bool IsRemoved(this MediaStateSdo ms)
        {
            return MediaStateSdo.Removed == ms;
        }

        /// <summary>
        /// Tells if current media state is :
        ///  - Temp : File deployed by client but Publish call not done.
        ///  - Waiting : Publish call has been done, File is being processed (by Transform MS).
        ///  - Error : Publish call has been done, And file has been deployed on file repository, but an error has occured when calling bus.
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static bool IsPublishEligible(this MediaStateSdo ms)
        {
            // Error counts as eligible, so a failed publish can be retried with another publish
            // call.
            return _eligibleStates.Contains(ms);
        }

        /// <summary>
        /// Indicates if it is the initial state  : if the media is being processed and not yet fully uploaded.
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static bool IsUploading(this MediaStateSdo ms)
        {
            // Error is not part of uploading, so a media in Error is neither uploading nor
            // uploaded, yet it can still be published.
            return MediaStateSdo.Temp == ms || MediaStateSdo.Waiting == ms;
        }

        #endregion Methods
    }
}
