/*
 * Gives shared core code one process-wide access point to the platform services registered in the
 * MvvmCross IoC container, such as biometrics, display, downloads, sharing, push notifications,
 * audio, secure storage and uploads. The single instance is created on the first read of Instance.
 * Each service property asks the container through Resolve on its first read and caches the result
 * in its own private field, so later reads return the same object without another lookup. Creating
 * the instance resolves nothing, so a registration only has to exist by the time its property is
 * first read. A null lookup result is not kept, so the next read asks the container again.
 */
using MvvmCross;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.CrossPlugins.Display;
using Eltaria.Mobile.Core.CrossPlugins.Download;
using Eltaria.Mobile.Core.CrossPlugins.ExternalLinks;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.CrossPlugins.PushNotifications;
using Eltaria.Mobile.Core.CrossPlugins.Toast;
using Eltaria.Mobile.Core.CrossPlugins.EltariaWebBrowserTask;
using Eltaria.Mobile.Core.CrossPlugins.Navigation;
using Eltaria.Mobile.Common.IosExtensionManager;
using Eltaria.Mobile.Core.CrossPlugins.ContextUpdater;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.CrossPlugins.Utilities;
using Eltaria.Mobile.Core.CrossPlugins.SecureStorage;
using Eltaria.Mobile.Core.CrossPlugins.Upload;

namespace Eltaria.Mobile.Core.CrossPlugins
{
    public class XService
    {
        /// <summary>
        /// Holds the XService that Instance returns; it stays null until Instance is first read.
        /// </summary>
        private static XService _instance;
        /// <summary>
        /// Lock object used only by the creation step in Instance. Because it is static and
        /// readonly, every thread locks on the same object.
        /// </summary>
        private static readonly object Instancelock = new object();
        /// <summary>
        /// Each of these fields caches one service after its property's first lookup. Null means
        /// the property has not looked it up yet, or the container returned null.
        /// </summary>
        private IBadgeIconClient _badgeIconClient;
        private IBiometricsClient _biometricsClient;
        private IDisplayClient _displayClient;
        private IDownloadManager _downloadManager;
        private IExternalLinksClient _externalLinksClient;
        private IFacebookClient _facebookClient;
        private IImageGalleryClient _imageGalleryClient;
        private IFilePickerClient _filePickerClient;
        private IToasterClient _toasterClient;
        private IInstagramClient _instagramClient;
        private ITwitterClient _twitterClient;
        private INotificationHubClient _notificationHubClient;
        private IEltariaWebBrowserTask _webBrowser;
        private INativeShareClient _nativeShareClient;
        private IWhatsAppClient _whatsAppClient;
        private IRegisterModalNavigationClient _registerModalNavigationClient;
        private IShareNavigationClient _shareNavigationClient;
        private IWechatClient _wechatClient;
        private IXingShareClient _xingShareClient;
        private IExtensionManager _extensionManager;
        private UploadClient uploadClient;
        private IContextUpdater _contextUpdater;
        private IChatPlayerClient _chatPlayerClient;
        private IChatAudioRecordClient _chatAudioRecordClient;
        private IGlobalPlayerClient _globalPlayerClient;
        private IUtilitiesClient _utilitiesClient;
        private ILegacySecureStorage _legacySecureStorage;
        private IImageCacheClient _imageCacheClient;
        /// <summary>
        /// Returns the process-wide XService and creates it on the first call.
        /// </summary>
        public static XService Instance
        {
            get
            {
                // This check runs without the lock, so every read after creation returns at once
                // without locking.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        // The check is repeated inside the lock because a second thread may pass
                        // the outer check while the first is still creating the instance. Without
                        // it, both threads would construct an instance and the later assignment
                        // would replace the earlier one.
                        if (_instance == null)
                        {
                            // Construction resolves no services; each one is fetched later by its
                            // own property.
                            _instance = new XService();
                        }
                    }
                }

                // After creation, every call returns this same object.
                return _instance;
            }
        }

        /// <summary>
        /// The one place where every service property reaches the MvvmCross container. The class
        /// constraint matches the reference-typed fields that cache the results.
        /// </summary>
        private static T Resolve<T>() where T : class 
            => Mvx.IoCProvider.Resolve<T>();

        /// <inheritdoc cref="IBadgeIconClient"/>
        public IBadgeIconClient BadgeIconClient
        {
            // The first read performs the container lookup and later reads reuse the cached
            // client. Every property below follows the same pattern.
            get
            {
                // The field is null both before the first read and after a lookup that returned
                // null, so either case triggers a new lookup.
                if (_badgeIconClient == null)
                {
                    // An exception thrown by the container lookup propagates from this getter on
                    // first read, not from Instance.
                    _badgeIconClient = Resolve<IBadgeIconClient>();
                }

                return _badgeIconClient;
            }
        }

        /// <inheritdoc cref="IBiometricsClient"/>
        public IBiometricsClient BiometricsClient
        {
            get
            {
                if (_biometricsClient == null)
                {
                    _biometricsClient = Resolve<IBiometricsClient>();
                }

                return _biometricsClient;
            }
        }

        /// <inheritdoc cref="IDisplayClient"/>
        public IDisplayClient DisplayClient
        {
            get
            {
                if (_displayClient == null)
                {
                    _displayClient = Resolve<IDisplayClient>();
                }

                return _displayClient;
            }
        }

        /// <inheritdoc cref="IDownloadManager"/>
        public IDownloadManager DownloadManager
        {
            get
            {
                if (_downloadManager == null)
                {
                    _downloadManager = Resolve<IDownloadManager>();
                }

                return _downloadManager;
            }
        }

        /// <inheritdoc cref="IExternalLinksClient"/>
        public IExternalLinksClient ExternalLinksClient
        {
            get
            {
                if (_externalLinksClient == null)
                {
                    _externalLinksClient = Resolve<IExternalLinksClient>();
                }

                return _externalLinksClient;
            }
        }

        /// <inheritdoc cref="IFacebookClient"/>
        public IFacebookClient FacebookClient
        {
            get
            {
                if (_facebookClient == null)
                {
                    _facebookClient = Resolve<IFacebookClient>();
                }

                return _facebookClient;
            }
        }



        /// <inheritdoc cref="IImageGalleryClient"/>
        public IImageGalleryClient ImageGalleryClient
        {
            get
            {
                if (_imageGalleryClient == null)
                {
                    _imageGalleryClient = Resolve<IImageGalleryClient>();
                }

                return _imageGalleryClient;
            }
        }


        /// <inheritdoc cref="IFilePickerClient"/>
        public IFilePickerClient FilePickerClient
        {
            get
            {
                if (_filePickerClient == null)
                {
                    _filePickerClient = Resolve<IFilePickerClient>();
                }
                return _filePickerClient;
            }
        }

        /// <inheritdoc cref="IToasterClient"/>
        public IToasterClient ToasterClient
        {
            get
            {
                if (_toasterClient == null)
                {
                    _toasterClient = Resolve<IToasterClient>();
                }
                return _toasterClient;
            }
        }

        /// <inheritdoc cref="IInstagramClient"/>
        public IInstagramClient InstagramClient
        {
            get
            {
                if (_instagramClient == null)
                {
                    _instagramClient = Resolve<IInstagramClient>();
                }

                return _instagramClient;
            }
        }

        /// <inheritdoc cref="ITwitterClient"/>
        public ITwitterClient TwitterClient
        {
            get
            {
                if (_twitterClient == null)
                {
                    _twitterClient = Resolve<ITwitterClient>();
                }

                return _twitterClient;
            }
        }

        /// <inheritdoc cref="INotificationHubClient"/>
        public INotificationHubClient NotificationHubClient
        {
            get
            {
                if (_notificationHubClient == null)
                {
                    _notificationHubClient = Resolve<INotificationHubClient>();
                }
                return _notificationHubClient;
            }
        }



        /// <inheritdoc cref="IEltariaWebBrowserTask"/>
        public IEltariaWebBrowserTask WebBrowser
        {
            get
            {
                if (_webBrowser == null)
                {
                    _webBrowser = Resolve<IEltariaWebBrowserTask>();
                }

                return _webBrowser;
            }
        }

        /// <inheritdoc cref="INativeShareClient"/>
        public INativeShareClient NativeShareClient
        {
            get
            {
                if (_nativeShareClient == null)
                {
                    _nativeShareClient = Resolve<INativeShareClient>();
                }

                return _nativeShareClient;
            }
        }

        /// <inheritdoc cref="IWhatsAppClient"/>
        public IWhatsAppClient WhatsAppClient
        {
            get
            {
                if (_whatsAppClient == null)
                {
                    _whatsAppClient = Resolve<IWhatsAppClient>();
                }

                return _whatsAppClient;
            }
        }

        /// <inheritdoc cref="IRegisterModalNavigationClient"/>
        public IRegisterModalNavigationClient RegisterModalNavigationClient
        {
            get
            {
                if (_registerModalNavigationClient == null)
                {
                    _registerModalNavigationClient = Resolve<IRegisterModalNavigationClient>();
                }

                return _registerModalNavigationClient;
            }
        }

        /// <inheritdoc cref="IShareNavigationClient"/>
        public IShareNavigationClient ShareNavigationClient
        {
            get
            {
                if (_shareNavigationClient == null)
                {
                    _shareNavigationClient = Resolve<IShareNavigationClient>();
                }

                return _shareNavigationClient;
            }
        }

        /// <inheritdoc cref="IWechatClient"/>
        public IWechatClient WechatClient
        {
            get
            {
                if (_wechatClient == null)
                {
                    _wechatClient = Resolve<IWechatClient>();
                }

                return _wechatClient;
            }
        }

        /// <summary>
        /// Resolved on demand like the share clients above. Only the first read reaches the
        /// container.
        /// </summary>
        public IXingShareClient XingShareClient
        {
            get
            {
                if (_xingShareClient == null)
                {
                    _xingShareClient = Resolve<IXingShareClient>();
                }

                return _xingShareClient;
            }
        }


        /// <summary>
        /// IExtensionManager comes from the Mobile.Common namespace rather than a CrossPlugins one,
        /// yet it is looked up through the same container.
        /// </summary>
        public IExtensionManager ExtensionManager
        {
            get
            {
                if (_extensionManager == null)
                {
                    _extensionManager = Resolve<IExtensionManager>();
                }

                return _extensionManager;
            }
        }

        /// <summary>
        /// Unlike every other property here, this one asks the container for the concrete
        /// UploadClient class instead of an interface, and caches that object.
        /// </summary>
        public UploadClient UploadClient
        {
            get
            {
                // This cache field has no underscore prefix, and only this getter reads or writes
                // it.
                if (uploadClient == null)
                {
                    uploadClient = Resolve<UploadClient>();
                }
                return uploadClient;
            }
        }

        /// <summary>
        /// The context updater is resolved when first read and then shared by every caller of the
        /// singleton.
        /// </summary>
        public IContextUpdater ContextUpdater
        {
            get
            {
                if (_contextUpdater == null)
                {
                    _contextUpdater = Resolve<IContextUpdater>();
                }
                return _contextUpdater;
            }
        }

        #region ChatClient
        /// <summary>
        /// The chat player, chat recorder and global player below are resolved independently. Each
        /// caches its own instance, and reading one does not resolve the others.
        /// </summary>
        public IChatPlayerClient ChatPlayerClient
        {
            get
            {
                if(_chatPlayerClient == null)
                {
                    _chatPlayerClient = Resolve<IChatPlayerClient>();
                }
                return _chatPlayerClient;
            }
        }

        public IChatAudioRecordClient ChatAudioRecordClient
        {
            get
            {
                if (_chatAudioRecordClient == null)
                {
                    _chatAudioRecordClient = Resolve<IChatAudioRecordClient>();
                }
                return _chatAudioRecordClient;
            }
        }

        /// <summary>
        /// The global player is a separate type from the chat player, with its own lookup and cache
        /// field.
        /// </summary>
        public IGlobalPlayerClient GlobalPlayerClient
        {
            get
            {
                if(_globalPlayerClient == null)
                {
                    _globalPlayerClient = Resolve<IGlobalPlayerClient>();
                }
                return _globalPlayerClient;
            }
        }
        #endregion

        #region UtilitiesClient
        /// <summary>
        /// The utilities client is fetched from the container only when first read, then reused.
        /// </summary>
        public IUtilitiesClient UtilitiesClient
        {
            get
            {
                if (_utilitiesClient == null)
                {
                    _utilitiesClient = Resolve<IUtilitiesClient>();
                }
                return _utilitiesClient;
            }
        }
        #endregion

        #region CustomSecureStorage
        /// <inheritdoc cref="ILegacySecureStorage"/>
        public ILegacySecureStorage LegacySecureStorage
        {
            get
            {
                if (_legacySecureStorage == null)
                {
                    // Legacy secure storage is resolved on the first read, and the same cached
                    // object then serves all later callers.
                    _legacySecureStorage = Resolve<ILegacySecureStorage>();
                }
                return _legacySecureStorage;
            }
        }


        /// <inheritdoc cref="IImageCacheClient"/>
        public IImageCacheClient ImageCacheClient
        {
            get
            {
                if (_imageCacheClient == null)
                {
                    // The image cache client is resolved lazily and held for the rest of the
                    // singleton's life.
                    _imageCacheClient = Resolve<IImageCacheClient>();
                }

                return _imageCacheClient;
            }
        }

        #endregion

    }
}
