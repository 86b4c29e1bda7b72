/*
 * A fluent builder for MediaGalleryViewModel.MediaGalleryParameters. Each setter creates the
 * parameters object lazily on first use, sets one field and returns the builder for chaining.
 * Build hands over the accumulated object and clears the field, so the next chain starts from a
 * fresh instance and cannot alter an object already returned. Calling Build with no setters yields
 * a default-constructed parameters object.
 */
namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public class MediaGalleryParametersBuilder
    {
        #region Fields
        /// <summary>
        /// Null between builds; whichever call comes first creates it.
        /// </summary>
        private MediaGalleryViewModel.MediaGalleryParameters _parameters;
        #endregion

        public MediaGalleryParametersBuilder FullScreen(bool isFullScreen = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.FullScreen = isFullScreen;

            return this;
        }

        public MediaGalleryParametersBuilder InitialIndex(int initialIndex)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.InitialIndex = initialIndex;

            return this;
        }

        public MediaGalleryParametersBuilder FullScreenOnly(bool isFullScreenOnly = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.FullScreenOnly = isFullScreenOnly;

            // Only true forces FullScreen on, and false leaves FullScreen as it was. Later calls
            // overwrite earlier ones: FullScreenOnly() followed by FullScreen(false) ends with
            // FullScreenOnly true and FullScreen false.
            if (isFullScreenOnly)
            {
                _parameters.FullScreen = true;
            }

            return this;
        }

        public MediaGalleryParametersBuilder ShowDeleteButton(bool showDeleteButton = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.ShowDeleteButton = showDeleteButton;

            return this;
        }

        public MediaGalleryParametersBuilder ShowRotateButton(bool showRotateButton = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.ShowRotateButton = showRotateButton;

            return this;
        }

        public MediaGalleryParametersBuilder ShowDownloadButton(bool showDownloadButton = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.ShowDownloadButton = showDownloadButton;

            return this;
        }

        public MediaGalleryParametersBuilder ShowShareButton(bool showShareButton = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.ShowShareButton = showShareButton;

            return this;
        }

        public MediaGalleryParametersBuilder ShowOpenYoutubeButton(bool showOpenYoutubeButton = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.ShowOpenYoutubeButton = showOpenYoutubeButton;

            return this;
        }

        public MediaGalleryParametersBuilder ShowChangeLabel(bool showChangeLabel = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.ShowChangeLabel = showChangeLabel;

            return this;
        }

        public MediaGalleryParametersBuilder ShowDeleteLabel(bool showDeleteLabel = true)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.ShowDeleteLabel = showDeleteLabel;

            return this;
        }

        /// <summary>
        /// Calling this with no argument sets DocUrl to null, wiping any URL set earlier in the
        /// chain.
        /// </summary>
        public MediaGalleryParametersBuilder SetDocURl(string docUrl = null)
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();
            _parameters.DocUrl = docUrl;

            return this;
        }

        public MediaGalleryViewModel.MediaGalleryParameters Build()
        {
            _parameters ??= new MediaGalleryViewModel.MediaGalleryParameters();

            var parameters = _parameters;
            // Without this reset, a later setter on the same builder would change the object just
            // returned, and one builder could not produce several independent parameter sets.
            _parameters = null;

            return parameters;
        }
    }
}
