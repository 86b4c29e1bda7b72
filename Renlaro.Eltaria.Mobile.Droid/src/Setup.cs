/*
 * Configures MvvmCross start-up for the Android app. It widens the assemblies scanned for value
 * converters and layout views, limits view-model scanning to the assembly that holds
 * RootViewModel, and supplies the view presenter, the top-activity tracker and Serilog-based
 * logging. During first-chance initialization it registers platform clients in the MvvmCross IoC
 * container through the static Singleton helper, each built on the spot and keyed by the helper's
 * type argument. It then initializes connection state and app logging, and may turn on dark mode
 * from the OS theme. Order inside that method matters: the display client is read only after
 * DisplayClient is registered, and analytics logging is set up before the clients from
 * SecurityClient onward are created. FillTargetFactories maps layout binding names, keyed by name
 * plus view type, to target binding classes before the MvvmCross defaults are added.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Button;
using Renlaro.Eltaria.Mobile.Droid.Bindings.CardView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Chat;
using Renlaro.Eltaria.Mobile.Droid.Bindings.CheckBox;
using Renlaro.Eltaria.Mobile.Droid.Bindings.EditText;
using Renlaro.Eltaria.Mobile.Droid.Bindings.FacetsView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.FloatingActionButton;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Generic;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.TextView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Medias;
using Renlaro.Eltaria.Mobile.Droid.Bindings.MembersFiltersView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.MembersSortingCriteriasView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.MvxRecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.PhotoView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ProgressBar;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ProvidersConnectControl;
using Renlaro.Eltaria.Mobile.Droid.Bindings.RadioButton;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Resources;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.Button;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.EditText;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.TextView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.SeekBar;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Switch;
using Renlaro.Eltaria.Mobile.Droid.Bindings.VideoView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.WebView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.InvitationsFiltersView;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ContextUpdater;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.CustomTabWebBrowserTask;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Image;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Display;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Download;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Facebook;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.FilePicker;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Fingerprint;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ImageGallery;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.IosOnly;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Log;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Register;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Storage;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Share;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Upload;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Utilities;
using Renlaro.Eltaria.Mobile.Droid.Extension.Analytics;
using Renlaro.Eltaria.Mobile.Droid.Extension.Push;
using Renlaro.Eltaria.Mobile.Droid.Extension.Security;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Twitter;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Members;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Invitations;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.TextViews;
using Google.Android.Material.Tabs;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.IoC;
using MvvmCross.Localization;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using ImageViews.Photo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Categories;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Strong;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.SpanDate;
using Google.Android.Material.FloatingActionButton;
using Microcharts.Droid;
using Microsoft.Extensions.Logging;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android;
using Serilog;
using Serilog.Extensions.Logging;
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Common.IosExtensionManager;
using Eltaria.Mobile.Common.Models.Devices;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Twitter;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Strong;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.SpanDate;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.CrossPlugins.ContextUpdater;
using Eltaria.Mobile.Core.CrossPlugins.Display;
using Eltaria.Mobile.Core.CrossPlugins.Download;
using Eltaria.Mobile.Core.CrossPlugins.ExternalLinks;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.CrossPlugins.Navigation;
using Eltaria.Mobile.Core.CrossPlugins.Security;
using Eltaria.Mobile.Core.CrossPlugins.Upload;
using Eltaria.Mobile.Core.CrossPlugins.Utilities;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.CrossPlugins.PushNotifications;
using Eltaria.Mobile.Core.CrossPlugins.EltariaWebBrowserTask;
using Eltaria.Mobile.Core.CrossPlugins.Toast;
using Eltaria.Mobile.Core.CrossPlugins.SecureStorage;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using MvvmCross.Navigation;
using Eltaria.Mobile.Core.Services.Connection;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid
{
    /// <summary>
    /// MvvmCross start-up for the Android app. The base class calls the overrides below in its own
    /// order, so each override describes only its own part of start-up.
    /// </summary>
    public class Setup : MvxAndroidSetup<AndroidApp>
    {
        /// <summary>
        /// Adds the assembly of MvxLanguageConverter to the base converter assemblies, so its
        /// converters are found by scanning. The base set is copied first, so the defaults stay
        /// available.
        /// </summary>
        protected override IEnumerable<Assembly> ValueConverterAssemblies
        {
            // Each read of this property builds a new list, so a caller that changes the returned
            // sequence does not change what the next read returns.
            get
            {
                var toReturn = new List<Assembly>(base.ValueConverterAssemblies);
                // List.Add does not check for duplicates, so the returned list gets this assembly
                // appended even if the base set already listed it.
                toReturn.Add(typeof(MvxLanguageConverter).Assembly);
                // The base entries come first and the language converter assembly last, because
                // the copy is made before the Add.
                return toReturn;
            }
        }

        /// <summary>
        /// Assemblies searched when layout XML names a view type. Each library added below lets its
        /// widgets, such as Toolbar, RecyclerView, ViewPager, CardView and TabLayout, be used by
        /// name in bound layouts.
        /// </summary>
        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                // The getter builds a new list on each call, starting from the base set, so the
                // defaults are always kept.
                var toReturn = new List<Assembly>(base.AndroidViewAssemblies);

                // Attributes from this library should be initialized
                toReturn.Add(typeof(AndroidX.AppCompat.Widget.Toolbar).Assembly);
                // Each typeof(...).Assembly call uses the type only as a handle to reach the
                // assembly that defines it. Any type from the same library would add the same
                // assembly.
                toReturn.Add(typeof(FloatingActionButton).Assembly);
                // Adds the AndroidX RecyclerView assembly, so layouts can name widgets defined
                // there.
                toReturn.Add(typeof(RecyclerView).Assembly);
                toReturn.Add(typeof(ViewPager).Assembly);
                toReturn.Add(typeof(CardView).Assembly);
                toReturn.Add(typeof(TabLayout).Assembly);

                // The returned order follows the Add calls, with the base entries ahead of the six
                // added here.
                return toReturn;
            }
        }

        /// <summary>
        /// Called by the base setup to build the presenter that shows views for navigation
        /// requests. How each request is shown is decided inside MvxEltariaViewPresenter.
        /// </summary>
        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // The presenter gets the same view assemblies that are used for layout inflation, so
            // both resolve views from one set.
            return new MvxEltariaViewPresenter(AndroidViewAssemblies);
        }

        /// <summary>
        /// Overridden only to call the base. In MvvmCross, the base implementation is what asks
        /// CreateAndroidCurrentTopActivity, below, for the tracker and registers it in the
        /// container.
        /// </summary>
        protected override void InitializeAndroidCurrentTopActivity(IMvxIoCProvider iocProvider)
        {
            // Removing this call would skip that registration, so IMvxAndroidCurrentTopActivity
            // would not be resolvable.
            base.InitializeAndroidCurrentTopActivity(iocProvider);
        }

        /// <summary>
        /// Runs early in start-up, before the view models need their services. The platform clients
        /// below are registered here so they can be resolved as soon as core code starts.
        /// </summary>
        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            // The base call runs first, so MvvmCross's own first-chance services exist before the
            // app's singletons are added.
            base.InitializeFirstChance(iocProvider);

            // Registered first in this method, before any of the platform clients.
            Singleton(new DeviceDetails(DeviceName.Droid, false, true, null));

            // Initialize core specific class
            Singleton<UploadClient>(new AndroidUploadClient());

            // Connection state is set up after the upload client is registered and before the
            // logger and other clients.
            ConnectionService.Instance.InitializeConnectionState();

            // Logging to the analytics clients is set up before the remaining singletons, so it is
            // in place while they are registered.
            AppLogger.Instance.Initialize(new AppCenterClient(), new AnalyticsClient());

            // Every Singleton call from here on builds its client at once with new. Each
            // constructor runs during start-up in the listed order, not on first resolve. A
            // constructor that throws stops start-up at that point, and the clients after it are
            // never registered.
            Singleton<ISecurityClient>(new SecurityClient());
            Singleton<INotificationHubClient>(new NotificationHubClient());
            // The snackbar and toaster interfaces each get their own ToastNotifierService
            // instance. Resolving one interface never returns the object registered for the other.
            Singleton<ISnackbarNotifierService>(new ToastNotifierService());
            Singleton<IToasterClient>(new ToastNotifierService());
            Singleton<IDownloadManager>(new AndroidDownloadManager());
            Singleton<IExtensionManager>(new ExtensionManager());
            Singleton<IExternalLinksClient>(new ExternalLinksClient());
            Singleton<IWechatClient>(new WechatClient());
            Singleton<IShareNavigationClient>(new ShareNavigationClient());
            Singleton<IDisplayClient>(new DisplayClient());
            Singleton<IRegisterModalNavigationClient>(new RegisterModalNavigationClient());
            Singleton<IWhatsAppClient>(new WhatsAppClient());
            Singleton<IInstagramClient>(new InstagramClient());
            Singleton<INativeShareClient>(new NativeShareClient());
            Singleton<IImageGalleryClient>(new ImageGalleryClient());
            Singleton<IImageCacheClient>(new ImageCacheClient());
            Singleton<IFilePickerClient>(new FilePickerClient());
            Singleton<IXingShareClient>(new XingShareClient());
            Singleton<IFacebookClient>(new FacebookClient());
            Singleton<IBadgeIconClient>(new BadgeIconClient());
            Singleton<IBiometricsClient>(new FingerprintClient());
            Singleton<IContextUpdater>(new AndroidContextUpdater());
            // FacebookCallbackManager is keyed by its own class rather than by an interface, so it
            // can only be resolved by asking for that class.
            Singleton<FacebookCallbackManager>(new FacebookCallbackManager());
            Singleton<IEltariaWebBrowserTask>(new CustomTabWebBrowserTask());
            // The chat player, the chat audio recorder and the global player below are three
            // separate objects, each registered under its own interface.
            Singleton<IChatPlayerClient>(new ChatPlayerClient());
            Singleton<IChatAudioRecordClient>(new ChatAudioRecordClient());
            Singleton<IGlobalPlayerClient>(new GlobalPlayerClient());
            Singleton<IUtilitiesClient>(new UtilitiesClient());
            Singleton<ILegacySecureStorage>(new LegacySecureStorage());

            // Core's navigation service serves both its own interface and MvvmCross's, so the app
            // start and the view models navigate through the same instance.
            var navigationService = new CustomNavigationService();
            Singleton<ICustomNavigationService>(navigationService);
            // RegisterSingleton under an existing key replaces the earlier entry. After this line,
            // resolving IMvxNavigationService returns this CustomNavigationService unless that key
            // is registered again later.
            Singleton<IMvxNavigationService>(navigationService);

            // This read comes after the DisplayClient singleton is registered above. Moving it
            // above that registration changes what it reads at start-up.
            var displayClient = XService.Instance.DisplayClient;

            // Dark mode is only switched on here, never off. When the system theme is light, the
            // stored preference keeps whatever value it already had.
            if (displayClient.IsOsThemeIsDark)
            {
                // The value is written to the shared PreferencesService.Instance. For example, a
                // device in dark theme whose stored preference is false ends with true. A device
                // in light theme whose preference is true keeps true, because this branch is
                // skipped.
                PreferencesService.Instance.DarkModeEnabled = true;
            }
        }

        /// <summary>
        /// Runs near the end of MvvmCross start-up. It is overridden only to call the base, so
        /// nothing app-specific happens at this stage.
        /// </summary>
        protected override void InitializeLastChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeLastChance(iocProvider);
        }

        /// <summary>
        /// Registers this exact instance. The type argument, not the runtime type, is the key it is
        /// resolved by, so Singleton&lt;IToasterClient&gt;(x) is found only as IToasterClient.
        /// </summary>
        static void Singleton<T>(T theObject) where T : class
        {
            // Uses the static Mvx.IoCProvider rather than the iocProvider parameter the overrides
            // receive, so the helper needs no container argument. Registering the same T twice
            // keeps only the later instance.
            Mvx.IoCProvider.RegisterSingleton<T>(theObject);
        }

        /// <summary>
        /// Registers a type mapping, not an instance. Each resolve of TFrom builds a new TTo.
        /// </summary>
        static void Implement<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            // The constraint TTo : TFrom is checked at compile time, so a mapping to a class that
            // does not implement TFrom will not build.
            Mvx.IoCProvider.RegisterType<TFrom, TTo>();
        }

        /// <summary>
        /// Overridden only to wrap the base registration of MvvmCross's default dependencies.
        /// </summary>
        protected override void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            // The catch block rethrows at once, so any exception from the base call reaches the
            // caller just as it would without the try.
            try
            {
                base.RegisterDefaultSetupDependencies(iocProvider);
            }
            catch
            {
                // A bare throw, unlike throw with a variable, keeps the original exception object
                // and its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Chooses how the current top activity is tracked. When the application instance exists,
        /// lifecycle callbacks registered on it follow the activity changes. Otherwise it falls
        /// back to the activity lifetime listener, which must already be registered as a singleton
        /// or the lookup fails.
        /// </summary>
        protected override IMvxAndroidCurrentTopActivity CreateAndroidCurrentTopActivity()
        {
            // Read once here. Whether the instance is null decides which of the two trackers is
            // built.
            var application = MvxAndroidApplication.Instance;
            if (application != null)
            {
                // A new callbacks object is made on each call, so each call of this method
                // registers one more tracker with the application.
                var callbacks = new MvxEltariaApplicationCallbacksCurrentTopActivity();
                application.RegisterActivityLifecycleCallbacks(callbacks);
                // The same callbacks object is both registered with the application and returned,
                // so the tracker sees every activity event from this point on.
                return callbacks;
            }

            // The listener is looked up at this moment rather than on first use. It has to be
            // registered before this method runs.
            return new MvxLifecycleMonitorCurrentTopActivity(
                Mvx.IoCProvider.GetSingleton<IMvxAndroidActivityLifetimeListener>());
        }

        /// <summary>
        /// Only the assembly that holds RootViewModel is scanned for view models. A view model in
        /// any other assembly will not be found.
        /// </summary>
        public override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            return new[] { typeof(RootViewModel).Assembly };
        }

        /// <summary>
        /// Maps custom binding names used in layouts to target bindings. A name is resolved
        /// together with the view type, so one name can have different bindings on different views,
        /// for example "Url" on ImageView, WebView, PhotoView and VideoEnabledWebView.
        /// </summary>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            #region View

            // Registered on View, so any view in a layout can use this binding name.
            registry.RegisterCustomBindingFactory<Android.Views.View>("Debug", control => new DebugViewTargetBinding(control));

            #endregion

            #region Controls

            // FacetsView gets its own slide-in visibility binding. The members filters, members
            // sorting criteria and invitations filters views further down each get one under a
            // different name.
            registry.RegisterCustomBindingFactory<FacetsView>("SlideInVisibility", control => new FacetsViewSlideInVisibilityTargetBinding(control));

            #endregion

            #region CircularTextView

            // "IsSelected" is also registered further down on TextView, with
            // SortingCriteriaTextViewTargetBinding. Which of the two applies depends on the view
            // type the binding is made for.
            registry.RegisterCustomBindingFactory<CircularTextView>("IsSelected", control => new QuietHoursDaySelectedCircularTextViewTargetBinding(control));

            #endregion

            #region ProvidersConnectControl

            // The binding class gets the ProvidersConnectControl itself and applies whatever value
            // the layout binds to "Providers".
            registry.RegisterCustomBindingFactory<ProvidersConnectControl>("Providers", control => new ProvidersConnectControlProvidersTargetBinding(control));

            #endregion

            #region TextView

            // Each bound TextView gets its own parser instance, created when the binding is
            // created.
            registry.RegisterCustomBindingFactory<TextView>("ClickableColoredMention", control => new AndroidMentionParserComponent(control, new MentionParser()));

            // "StrongText" on TextView is registered again near the end of this method, with the
            // same binding class and the same parser type.
            registry.RegisterCustomBindingFactory<TextView>("StrongText", control => new AndroidStrongParserComponent(control, new StrongTextParser()));

            // Like the mention binding above, the Twitter and span-date bindings pair the view
            // with a newly built parser of their own type.
            registry.RegisterCustomBindingFactory<TextView>("ClickableColoredTwitterText", control => new AndroidTwitterParserComponent(control, new TwitterParser()));

            registry.RegisterCustomBindingFactory<TextView>("SpanDateText", control => new AndroidSpanDateParserComponent(control, new SpanDateParser()));

            // This "Category" binding applies to Button. The TextView "Category" binding further
            // down is a different binding that shares the name.
            registry.RegisterCustomBindingFactory<Android.Widget.Button>("Category", control => new ButtonCategoryTargetBinding(control));

            #endregion

            #region TextView

            // Registered on View rather than TextView, so the layout can attach it to any view
            // type.
            registry.RegisterCustomBindingFactory<Android.Views.View>("BoldIf", view => new BoldIfTextViewTargetBinding(view));

            #endregion

            #region View

            // FadeInVisibility is a separate binding from DelayedFadeinAppearance, which is
            // registered further down on View.
            registry.RegisterCustomBindingFactory<Android.Views.View>("FadeInVisibility", view => new FadeInVisibilityTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("XmlBackground", view => new XmlBackgroundViewTargetBinding(view));

            #endregion

            #region ImageView

            // ImageView has many image-source bindings below, such as PostLogo, Url, RoundedUrl,
            // GalleryUrl and CarouselUrl. Each name selects its own class, so the layout attribute
            // decides which loading path is used.
            registry.RegisterCustomBindingFactory<ImageView>("PostLogo", view => new PostLogoImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("SocialNetworkIcon", view => new SocialNetworkIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("AccountIcon", view => new AccountIconImageViewTargetBinding(view));

            // The layout name "WallImage" maps to LiveImageViewTargetBinding. The name and the
            // class name differ, so search by the quoted string when tracing a layout attribute to
            // its code.
            registry.RegisterCustomBindingFactory<ImageView>("WallImage", view => new LiveImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("Url", view => new UrlImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("RoundedUrl", view => new RoundedUrlImageViewTargetBinding(view));

            // "UscProfileImage" and "InlaidUscProfileImage", further down, are distinct names with
            // distinct classes.
            registry.RegisterCustomBindingFactory<ImageView>("UscProfileImage", view => new UscProfileImageViewTargetBinding(view));

            #endregion

            #region TextView

            registry.RegisterCustomBindingFactory<TextView>("SocialNetworkName", view => new SocialNetworkNameTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("Category", view => new CategoryTextViewTargetBinding(view));

            // Campaign bindings span three view types: text on TextView here, image on ImageView
            // and margin on CardView below.
            registry.RegisterCustomBindingFactory<TextView>("CampaignText", view => new CampaignTextViewTargetBinding(view));

            #endregion

            #region ImageView

            registry.RegisterCustomBindingFactory<ImageView>("CampaignImage", view => new CampaignImageViewTargetBinding(view));

            #endregion

            #region CardView

            // Only the AndroidX CardView imported above matches this registration, together with
            // its subclasses.
            registry.RegisterCustomBindingFactory<CardView>("CampaignMargin", view => new CampaignMarginCardViewTargetBinding(view));

            #endregion

            #region TextView

            registry.RegisterCustomBindingFactory<TextView>("CtaUscForeground", view => new CtaUscForegroundTextViewTargetBinding(view));

            // The Cta background bindings are registered on View and the foreground ones on
            // TextView, so a background can go on any container while a foreground needs a text
            // view.
            registry.RegisterCustomBindingFactory<Android.Views.View>("CtaUscBackground", view => new CtaUscBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("CtaEventHeaderBackground", view => new CtaEventHeaderBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("CtaEventHeaderForeground", view => new CtaEventHeaderForegroundTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("CtaEventDescriptionBackground", view => new CtaEventDescriptionBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("CtaEventTitleForeground", view => new CtaEventTitleForegroundTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("CtaEventDescriptionForeground", view => new CtaEventDescriptionForegroundTextViewTargetBinding(view));

            // The layout name "CtaEventPoints" maps to CtaEventBonusPointsTextViewTargetBinding.
            registry.RegisterCustomBindingFactory<TextView>("CtaEventPoints", view => new CtaEventBonusPointsTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("CtaTitle", view => new CtaTitleTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("CtaText", view => new CtaTextViewTargetBinding(view));

            #endregion

            #region Poll

            // Poll, Quizz and FlashPoll each register their own sets of header, title and
            // description bindings with their own name prefixes, so a layout picks the set by the
            // name it uses.
            registry.RegisterCustomBindingFactory<Android.Views.View>("PollTitleBackground", view => new PollTitleBackgroundViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("PollHeaderBackground", view => new PollHeaderBackgroundViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("PollDescriptionBackground", view => new PollDescriptionBackgroundViewTargetBinding(view));

            // The poll and quiz foreground and points bindings are registered on View even though
            // the binding classes are named for TextView. Layouts can attach them to any view.
            registry.RegisterCustomBindingFactory<Android.Views.View>("PollTitleForeground", view => new PollTitleForegroundTextViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("PollHeaderForeground", view => new PollHeaderForegroundTextViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("PollDescriptionForeground", view => new PollDescriptionForegroundTextViewTargetBinding(view));

            // The layout name "PollPoints" maps to PollBonusPointsTextViewTargetBinding,
            // registered on View.
            registry.RegisterCustomBindingFactory<Android.Views.View>("PollPoints", view => new PollBonusPointsTextViewTargetBinding(view));
            // Unlike the Poll entries above, PollBadge and PollDescription are registered on the
            // narrower ImageView and TextView types, so other views do not match them.
            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("PollBadge", view => new PollBadgeImageViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Widget.TextView>("PollDescription", view => new PollDescriptionTextViewTargetBinding(view));

            #endregion

            #region Quizz

            // These Quizz registrations match the Poll set above name for name, with "Quizz" in
            // place of "Poll", and each has its own binding class.
            registry.RegisterCustomBindingFactory<Android.Views.View>("QuizzTitleBackground", view => new QuizzTitleBackgroundViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("QuizzHeaderBackground", view => new QuizzHeaderBackgroundViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("QuizzDescriptionBackground", view => new QuizzDescriptionBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("QuizzTitleForeground", view => new QuizzTitleForegroundTextViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("QuizzHeaderForeground", view => new QuizzHeaderForegroundTextViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Views.View>("QuizzDescriptionForeground", view => new QuizzDescriptionForegroundTextViewTargetBinding(view));

            // The layout name "QuizzPoints" maps to QuizzBonusPointsTextViewTargetBinding.
            registry.RegisterCustomBindingFactory<Android.Views.View>("QuizzPoints", view => new QuizzBonusPointsTextViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("QuizzBadge", view => new QuizzBadgeImageViewTargetBinding(view));
            registry.RegisterCustomBindingFactory<Android.Widget.TextView>("QuizzDescription", view => new QuizzDescriptionTextViewTargetBinding(view));

            #endregion

            #region FlashPoll

            registry.RegisterCustomBindingFactory<Android.Views.View>("FlashPollHeaderBackground", view => new FlashPollHeaderBackgroundViewTargetBinding(view));

            // "FlashPollImage" is registered on View rather than ImageView, so any view type can
            // carry it.
            registry.RegisterCustomBindingFactory<Android.Views.View>("FlashPollImage", view => new FlashPollImageViewTargetBinding(view));

            // "Local" on ImageView is a different name from "TintedWhiteLocal", which is
            // registered further down with its own class.
            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("Local", view => new LocalImageViewTargetBinding(view));

            // "TintResources" on ImageView. The same plural name is registered again on
            // AppCompatCheckBox further down, and the singular "TintResource" is a separate name
            // used on RadioButton and EditText.
            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("TintResources", view => new TintResourcesImageViewTargetBinding(view));

            // "TintHexa" is registered separately for CheckBox, RadioButton, EditText and
            // ImageView. Each view type gets its own binding class.
            registry.RegisterCustomBindingFactory<Android.Widget.CheckBox>("TintHexa", view => new TintHexaCheckBoxTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.RadioButton>("TintHexa", view => new TintHexaRadioButtonTargetBinding(view));

            // The FlashPoll button background and foreground are registered on Button, while the
            // Poll and Quizz button bindings further down are on TextView.
            registry.RegisterCustomBindingFactory<Android.Widget.Button>("FlashPollButtonBackground", view => new FlashPollButtonBackgroundTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.Button>("FlashPollButtonForeground", view => new FlashPollButtonForegroundTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.TextView>("FormattedQuickPollAnswer", view => new FormattedQuickPollAnswerTextViewTargetBinding(view));

            // Only a SeekBar, or a subclass of it, can take "FlashPollSeekBar".
            registry.RegisterCustomBindingFactory<Android.Widget.SeekBar>("FlashPollSeekBar", view => new FlashPollSeekBarTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("ColorFilter", view => new ColorFilterImageViewTargetBinding(view));

            #endregion

            #region ShareButtonView

            // Both ShareButtonView registrations use the fully qualified type name, so they apply
            // to the control in Views.Controls. The class names say ImageView even though the
            // registered type is ShareButtonView.
            registry.RegisterCustomBindingFactory<Renlaro.Eltaria.Mobile.Droid.Views.Controls.ShareButtonView>("SocialNetworkButtonBackground", view => new SocialNetworkButtonBackgroundImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Renlaro.Eltaria.Mobile.Droid.Views.Controls.ShareButtonView>("SocialNetworkButtonImage", view => new SocialNetworkButtonImageViewTargetBinding(view));

            #endregion

            #region MvxRecyclerView

            // Lets a layout choose the RecyclerView layout manager through binding instead of in
            // code.
            registry.RegisterCustomBindingFactory<MvxRecyclerView>("LayoutManager", view => new LayoutManagerMvxRecyclerViewTargetBinding(view));

            #endregion

            #region ImageView

            // "MediaType" on ImageView is a different name from "MediaChooserType", which is
            // registered further down with its own class.
            registry.RegisterCustomBindingFactory<ImageView>("MediaType", view => new MediaTypeImageViewTargetBinding(view));

            // The layout name "Color" on ProgressBar maps to
            // ColorInderterminateProgressBarTargetBinding. "ColorResources" and "ColorHexa" are
            // two more ProgressBar color names registered below.
            registry.RegisterCustomBindingFactory<ProgressBar>("Color", view => new ColorInderterminateProgressBarTargetBinding(view));

            #endregion

            #region Provider

            registry.RegisterCustomBindingFactory<ImageView>("AccessProviderTypeImage", view => new AccessProviderTypeImageViewTargetBinding(view));

            // "TintResource", singular, is registered on RadioButton here and on EditText below,
            // each with its own class.
            registry.RegisterCustomBindingFactory<RadioButton>("TintResource", view => new TintResourceRadioButtonTargetBinding(view));

            // "OpenEltariaButton" and "RegisterOpenEltariaButton", further down, are two names
            // bound to two different classes on Button.
            registry.RegisterCustomBindingFactory<Android.Widget.Button>("OpenEltariaButton", view => new OpenEltariaButtonTargetBinding(view));
            #endregion

            #region EditText

            registry.RegisterCustomBindingFactory<EditText>("TintResource", view => new TintResourceEditTextTargetBinding(view));

            #endregion

            #region TextView

            // "Cursor" is registered on TextView, so an EditText, which derives from TextView, is
            // also a matching type.
            registry.RegisterCustomBindingFactory<TextView>("Cursor", view => new CursorTextViewTargetBinding(view));

            #endregion

            #region Provider

            registry.RegisterCustomBindingFactory<Android.Widget.Button>("RegisterOpenEltariaButton", view => new RegisterOpenEltariaButtonTargetBinding(view));

            #endregion

            #region WebView

            // "Url" on the platform WebView. VideoEnabledWebView registers the same name below
            // with UrlVideoEnabledWebViewTargetBinding.
            registry.RegisterCustomBindingFactory<Android.Webkit.WebView>("Url", view => new UrlWebViewTargetBinding(view));
                
            // WebView has several URL-style names: "Url", "PlayerUrl" here and "NewsletterUrl"
            // further down, each with its own class.
            registry.RegisterCustomBindingFactory<Android.Webkit.WebView>("PlayerUrl", view => new PlayerUrlWebViewTargetBinding(view));

            #endregion

            #region PhotoView

            registry.RegisterCustomBindingFactory<PhotoView>("Url", view => new UrlPhotoViewTargetBinding(view));

            #endregion

            #region VideoEnabledWebView

            registry.RegisterCustomBindingFactory<VideoEnabledWebView>("Url", view => new UrlVideoEnabledWebViewTargetBinding(view));

            #endregion

            #region ImageView

            registry.RegisterCustomBindingFactory<ImageView>("BackgroundColoredShape", view => new BackgroundColoredShapeImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("InlaidUscProfileImage", view => new InlaidUscProfileImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("ChannelUrl", view => new ChannelUrlImageViewTargetBinding(view));

            // The layout name "BackgroundColorResource" maps to BackgroundColorViewTargetBinding,
            // registered on View.
            registry.RegisterCustomBindingFactory<Android.Views.View>("BackgroundColorResource", view => new BackgroundColorViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("NotificationImage", view => new NotificationImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<EditText>("TintHexa", view => new TintHexaEditTextTargetBinding(view));

            // "LiveDescriptionVisibility" is registered on View, so any view in the layout can
            // carry it.
            registry.RegisterCustomBindingFactory<Android.Views.View>("LiveDescriptionVisibility", view => new LiveDescriptionVisibilityViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("UserImage", view => new UserImageViewTargetBinding(view));

            #region Comment

            registry.RegisterCustomBindingFactory<ImageView>("KudosReceivedImage", view => new KudosReceivedImageViewTargetBinding(view));

            // The comment-area effects "AlphaAnimation" and "Rotate180" are registered on View,
            // while "ExpandComment" needs a TextView.
            registry.RegisterCustomBindingFactory<Android.Views.View>("AlphaAnimation", view => new AlphaAnimationViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("ExpandComment", view => new ExpandCommentTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("Rotate180", view => new Rotate180ViewTargetBinding(view));

            #endregion

            // The two UgcChooser names select different ImageView bindings, one for a network and
            // one for an action.
            registry.RegisterCustomBindingFactory<ImageView>("UgcChooserNetwork", view => new UgcChooserNetworkImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("UgcChooserEltariaAction", view => new UgcChooserEltariaActionImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("GalleryUrl", view => new GalleryUrlImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("EnableGrayBorder", view => new EnableGrayBorderViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("FilterImage", view => new FilterImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("StateRoundedColor", view => new StateRoundedColorViewTargetBinding(view));

            // The MyContent bindings pair icon names on ImageView with background names on View.
            // The AdminContent set further down repeats the Usc triple under the "AdminContent"
            // prefix.
            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("MyContentUscSubType", view => new MyContentUscSubTypeImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("MyContentUsc", view => new MyContentUscImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("MyContentUscBackground", view => new MyContentUscBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("MyContentNetwork", view => new MyContentNetworkImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("MyContentNetworkBackground", view => new MyContentNetworkBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.TextView>("FilterText", view => new FilterTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("BackgroundHexaColor", view => new BackgroundHexaColorViewTargetBinding(view));

            // The layout name "BottomToTopHexaGradient" maps to
            // BottomTopHexaGradientViewTargetBinding, and "TopToBottomHexaGradient" below maps to
            // TopBottomHexaGradientViewTargetBinding.
            registry.RegisterCustomBindingFactory<Android.Views.View>("BottomToTopHexaGradient", view => new BottomTopHexaGradientViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("TopToBottomHexaGradient", view => new TopBottomHexaGradientViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ProgressBar>("ColorResources", view => new ColorResourcesProgressBarTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("DrawableBackground", view => new DrawableBackgroundViewTargetBinding(view));

            // The draw, participant and chosen-prognosis button names are all TextView bindings,
            // each with its own class.
            registry.RegisterCustomBindingFactory<TextView>("DrawButton", view => new DrawButtonTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("Participant1Button", view => new Participant1ButtonTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("Participant2Button", view => new Participant2ButtonTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("ChosenPrognosisButton", view => new ChosenPrognosisButtonTextViewTargetBinding(view));

            // "ScoreEnabled" and "IsValidScore" are separate TextView bindings with separate
            // classes.
            registry.RegisterCustomBindingFactory<TextView>("ScoreEnabled", view => new ScoreEnabledTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("IsValidScore", view => new IsValidScoreTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("TintedWhiteLocal", view => new TintedWhiteLocalImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("FacebookRounded", view => new FacebookRoundedImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("AnimationResources", view => new AnimationResourcesViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("RoundedSocialNetwork", view => new RoundedSocialNetworkImageViewTargetBinding(view));

            // The Comment, Like and Share tint names here are different from "InlaidLikeTint" and
            // "InlaidShareTint", which are registered further down with their own classes.
            registry.RegisterCustomBindingFactory<ImageView>("CommentTint", view => new CommentTintImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("LikeTint", view => new LikeTintImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("ShareTint", view => new ShareTintImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("BackgroundSpanResources", view => new BackgroundSpanResourcesTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("DelayedFadeinAppearance", view => new DelayedFadeinAppearanceViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("UserRoundedUrl", view => new UserRoundedUrlImageViewTargetBinding(view));

            // Bound only on MembersFiltersView, with its own slide-in name distinct from
            // FacetsView's "SlideInVisibility".
            registry.RegisterCustomBindingFactory<MembersFiltersView>("MembersFiltersSlideInVisibility", control => new MembersFiltersSlideInVisibilityTargetBinding(control));

            registry.RegisterCustomBindingFactory<MembersSortingCriteriasView>("MembersSortingCriteriasSlideInVisibility", control => new MembersSortingCriteriasViewSlideInVisibilityTargetBinding(control));

            // Registered on AppCompatCheckBox. A plain CheckBox in a layout matches this binding
            // only if it is inflated as the AppCompat type.
            registry.RegisterCustomBindingFactory<AppCompatCheckBox>("TintResources", control => new TintResourcesCheckBoxTargetBinding(control));

            // The layout name "IsSelected" on TextView maps to
            // SortingCriteriaTextViewTargetBinding. CircularTextView has its own "IsSelected"
            // registration near the top of this method.
            registry.RegisterCustomBindingFactory<TextView>("IsSelected", control => new SortingCriteriaTextViewTargetBinding(control));

            registry.RegisterCustomBindingFactory<TextView>("CarouselTitle", control => new CarouselTitleTextViewTargetBinding(control));

            registry.RegisterCustomBindingFactory<Android.Views.View>("CarouselTitleSeparator", control => new CarouselTitleSeparatorViewTargetBinding(control));

            registry.RegisterCustomBindingFactory<ImageView>("InlaidLikeTint", view => new InlaidLikeTintImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("InlaidShareTint", view => new InlaidShareTintImageViewTargetBinding(view));

            // "CarouselUrl" is another ImageView URL name with its own class, separate from "Url"
            // and "RoundedUrl".
            registry.RegisterCustomBindingFactory<ImageView>("CarouselUrl", view => new CarouselUrlImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("CarouselShadowGradient", view => new CarouselShadowGradientViewTargetBinding(view));

            #region Cta

            registry.RegisterCustomBindingFactory<ImageView>("CtaForegroundTint", view => new CtaForegroundTintImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("CtaEventButtonForeground", view => new CtaEventButtonForegroundTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("CtaEventButtonBackground", view => new CtaEventButtonBackgroundViewTargetBinding(view));

            #endregion

            #region Medias

            // "MediaGalleryVideoConfig" is registered on View, so it can be attached to a
            // container as well as to a video widget.
            registry.RegisterCustomBindingFactory<Android.Views.View>("MediaGalleryVideoConfig", view => new MediaGalleryVideoConfigViewTargetBinding(view));

            // Binds to the carousel recycler view type only. An ordinary MvxRecyclerView does not
            // get this binding.
            registry.RegisterCustomBindingFactory<MvxCarouselRecyclerView>("MediaSelectedIndex", view => new MediaSelectedIndexMvxCarouselRecyclerViewTargetBinding(view));

            // "PauseOnTrue" on WebView. VideoView registers the same name further down with
            // PauseOnTrueVideoViewTargetBinding.
            registry.RegisterCustomBindingFactory<Android.Webkit.WebView>("PauseOnTrue", view => new PauseOnTrueWebViewTargetBinding(view));
            
            registry.RegisterCustomBindingFactory<Android.Webkit.WebView>("DisposeOnTrue", view => new DisposeOnTrueWebViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("SizeToFont", view => new SizeToFontTextViewTargetBinding(view));

            // "NewsletterUrl" is a third WebView URL name, separate from "Url" and "PlayerUrl".
            registry.RegisterCustomBindingFactory<Android.Webkit.WebView>("NewsletterUrl", view => new NewsletterUrlWebViewTargetBinding(view));
            #endregion

            #region Quizz

            // The Quizz and Poll button bindings below are on TextView, unlike the FlashPoll
            // button bindings, which are on Button.
            registry.RegisterCustomBindingFactory<TextView>("QuizzButtonBackground", view => new QuizzButtonBackgroundTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("QuizzButtonForeground", view => new QuizzButtonForegroundTextViewTargetBinding(view));

            #endregion

            #region Poll

            registry.RegisterCustomBindingFactory<TextView>("PollButtonBackground", view => new PollButtonBackgroundTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("PollButtonForeground", view => new PollButtonForegroundTextViewTargetBinding(view));

            #endregion

            // "SendCommentTint" and "SendingCommentTint", further down, are two distinct names
            // with two classes.
            registry.RegisterCustomBindingFactory<ImageView>("SendCommentTint", view => new SendCommentTintImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("TranslateButtonVisibility", view => new TranslateButtonVisibilityTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("EltariaMedia", view => new EltariaMediaImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("SendingCommentTint", view => new SendingCommentTintImageViewTargetBinding(view));

            #region InvitationsFiltersView

            // Bound only on InvitationsFiltersView. The two View bindings after it sit in the same
            // region but apply to any view.
            registry.RegisterCustomBindingFactory<InvitationsFiltersView>("InvitationsFiltersSlideInVisibility", control => new InvitationsFiltersViewSlideInVisibilityTargetBinding(control));

            registry.RegisterCustomBindingFactory<Android.Views.View>("AdminDisplayBackground", control => new AdminDisplayBackgroundViewTargetBinding(control));

            registry.RegisterCustomBindingFactory<Android.Views.View>("MemberRegistrationDateColor", control => new MemberRegistrationDateColorViewTargetBinding(control));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("InvitationStatusIcon", view => new InvitationStatusIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("TriggerDownload", view => new TriggerDownloadImageViewTargetBinding(view));

            // VideoView takes "Path" here and its own "PauseOnTrue" below, separate from the
            // WebView "PauseOnTrue".
            registry.RegisterCustomBindingFactory<Android.Widget.VideoView>("Path", view => new PathVideoViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.VideoView>("PauseOnTrue", view => new PauseOnTrueVideoViewTargetBinding(view));

            #endregion

            // AdminContent icons are on ImageView and their background on View, matching the
            // MyContent pattern above.
            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("AdminContentUscSubType", view => new AdminContentUscSubTypeImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("AdminContentUsc", view => new AdminContentUscImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("AdminContentUscBackground", view => new AdminContentUscBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.TextView>("TextUnderlined", view => new TextUnderlinedTextViewTargetBinding(view));

            // FloatingActionButton here is the Material type imported at the top, whose assembly
            // is also added to AndroidViewAssemblies.
            registry.RegisterCustomBindingFactory<FloatingActionButton>("MyTreesButtonImage", view => new MyTreesButtonImageFloatingActionButtonTargetBinding(view));

            #region My tree page

            registry.RegisterCustomBindingFactory<ImageView>("MyTreeImage", view => new MyTreeImageViewTargetBinding(view));

            #endregion

            registry.RegisterCustomBindingFactory<ImageView>("CampaignType", view => new CampaignTypeImageViewTargetBinding(view));

            #region CheckBox

            // These three checkbox names are registered on AppCompatCheckBox, so the same
            // AppCompat type condition as for "TintResources" applies.
            registry.RegisterCustomBindingFactory<AppCompatCheckBox>("IsEnabled", view => new IsEnabledCheckBoxTargetBinding(view));
            registry.RegisterCustomBindingFactory<AppCompatCheckBox>("IsEnabledDialog", view => new IsEnabledDialogCheckBoxTargetBinding(view));
            registry.RegisterCustomBindingFactory<AppCompatCheckBox>("IsSelectedOneWay", view => new IsSelectedOneWayCheckBoxTargetBinding(view));

            #endregion

            registry.RegisterCustomBindingFactory<TextView>("DisabledChannel", view => new DisabledChannelTextViewTargetBinding(view));

            #region Chat

            // The layout name "AcknowledgmentImage" maps to
            // ChatAcknowledgmentImageViewTargetBinding.
            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("AcknowledgmentImage", view => new ChatAcknowledgmentImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("BoolUnderlined", view => new BoolUnderlinedTextViewTargetBinding(view));

            // The two percentage names differ only by participant number, and each has its own
            // class.
            registry.RegisterCustomBindingFactory<TextView>("PercentParticipant1MatchOver", view => new PercentParticipant1MatchOverTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("PercentParticipant2MatchOver", view => new PercentParticipant2MatchOverTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("ChatBottomBarVisibility", view => new ChatBottomBarVisibilityViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("RetweetProfileImage", view => new RetweetProfileImageViewTargetBinding(view));

            #endregion

            // This completes the "TintHexa" set on CheckBox, RadioButton, EditText and ImageView.
            registry.RegisterCustomBindingFactory<ImageView>("TintHexa", view => new TintHexaImageViewTargetBinding(view));

            // "ColorHexa" on ProgressBar, a third ProgressBar color name next to "Color" and
            // "ColorResources".
            registry.RegisterCustomBindingFactory<ProgressBar>("ColorHexa", view => new ColorHexaProgressBarTargetBinding(view));

            #region ChatRoomMute

            // The mute label is on TextView and the mute image on ImageView, each with its own
            // class.
            registry.RegisterCustomBindingFactory<TextView>("ChatRoomMuteLabel", view => new ChatRoomMuteLabelTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.ImageView>("ChatRoomMuteImage", view => new ChatRoomMuteImageImageViewTargetBinding(view));

            #endregion

            #region Worldcup

            // The five Worldcup names each select their own ImageView binding class.
            registry.RegisterCustomBindingFactory<ImageView>("WorldcupPodiumIcon", view => new WorldcupPodiumIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("WorldcupWinnerIcon", view => new WorldcupWinnerIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("WorldcupWinIcon", view => new WorldcupWinIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("WorldcupLostIcon", view => new WorldcupLostIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("WorldcupMatchIcon", view => new WorldcupMatchIconImageViewTargetBinding(view));

            #endregion

            #region ChatUnread

            // The unread background is on View, and the room name, date and last message are on
            // TextView.
            registry.RegisterCustomBindingFactory<Android.Views.View>("UnreadBackground", view => new UnreadBackgroundViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("UnreadRoomName", view => new UnreadRoomNameTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("UnreadDate", view => new UnreadDateTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("UnreadLastMessage", view => new UnreadLastMessageTextViewTargetBinding(view));

            #endregion

            #region Rankings

            // "CompetitionRank" is the only registration in the Rankings region.
            registry.RegisterCustomBindingFactory<TextView>("CompetitionRank", view => new CompetitionRankTextViewTargetBinding(view));

            #endregion

            registry.RegisterCustomBindingFactory<ImageView>("ChatRoomImage", view => new ChatRoomImageViewTargetBinding(view));

            // "CheckedOneWay" on Switch. The Filters region below repeats this registration with
            // the same type, name and class.
            registry.RegisterCustomBindingFactory<Switch>("CheckedOneWay", view => new CheckedOneWaySwitchTargetBinding(view));

            #region Filters

            #region Channel

            // Registered on FrameLayout, so this binding applies only to that view type and its
            // subclasses.
            registry.RegisterCustomBindingFactory<FrameLayout>("ChannelFilterColorVisibility", view => new ChannelFilterColorVisibilityTargetBinding(view));

            // The channel filter image binding is on ImageView, while the color binding above is
            // on FrameLayout.
            registry.RegisterCustomBindingFactory<ImageView>("ChannelFilterImageVisibility", view => new ChannelFilterImageVisibilityTargetBinding(view));

            // Same view type, name and binding class as the "CheckedOneWay" registration above the
            // Filters region.
            registry.RegisterCustomBindingFactory<Switch>("CheckedOneWay", view => new CheckedOneWaySwitchTargetBinding(view));

            #endregion

            #endregion

            #region SMC

            // The SMC logo tint is on ImageView and the pinned poll SMC text is on TextView.
            registry.RegisterCustomBindingFactory<ImageView>("SmcLogoTint", view => new SmcLogoTintImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("PinnedPollSmcText", view => new PinnedPollSmcTextViewTargetBinding(view));

            #endregion

            registry.RegisterCustomBindingFactory<TextView>("PollCountdown", view => new PollCountdownTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Views.View>("CommentsBottomBarVisibility", view => new CommentsBottomBarVisibilityViewTargetBinding(view));

            // "PollIcon" and "PollIconTint" are separate names, and "QuizzIcon" and
            // "QuizzIconTint" further down follow the same pattern.
            registry.RegisterCustomBindingFactory<ImageView>("PollIcon", view => new PollIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("PollIconTint", view => new PollIconTintImageViewTargetBinding(view));

            // "GifUrl" is its own ImageView URL name with its own class, separate from "Url".
            registry.RegisterCustomBindingFactory<ImageView>("GifUrl", view => new GifUrlImageViewTargetBinding(view));

            // "Markdown" is a TextView binding separate from the parser-based bindings registered
            // near the top of this method.
            registry.RegisterCustomBindingFactory<TextView>("Markdown", view => new MarkdownTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("ChallengeDescription", view => new ChallengeDescriptionTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("AlertDescription", view => new AlertDescriptionTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("ChatIsTypingImage", view => new ChatIsTypingImageViewTargetBinding(view));

            // The layout name "LowerOpacity" maps to QuietHoursLowerOpacityViewTargetBinding,
            // registered on View.
            registry.RegisterCustomBindingFactory<Android.Views.View>("LowerOpacity", view => new QuietHoursLowerOpacityViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("RoundedGalleryUrl", view => new RoundedGalleryUrlImageViewTargetBinding(view));

            // The layout name "UserProfileUrl" maps to UserProfileImageViewTargetBinding, separate
            // from "UserImage" and "UserRoundedUrl".
            registry.RegisterCustomBindingFactory<ImageView>("UserProfileUrl", view => new UserProfileImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("QuizzIcon", view => new QuizzIconImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>("QuizzIconTint", view => new QuizzIconTintImageViewTargetBinding(view));

            // The layout name "ChallengImage" maps to ChallengListImageViewTargetBinding. Layouts
            // must use the name exactly as spelled here.
            registry.RegisterCustomBindingFactory<ImageView>("ChallengImage", view => new ChallengListImageViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("ChatAddUserFullname", view => new ChatAddUserFullnameTextViewTargetBinding(view));

            // The layout name "TextStateBackground" maps to
            // AlertStateBackgroundTextViewTargetBinding.
            registry.RegisterCustomBindingFactory<TextView>("TextStateBackground", view => new AlertStateBackgroundTextViewTargetBinding(view));

            // The layout name "ButtonNewAlertBackground" maps to
            // AlertButtonBackgroundColorBinding, registered on Button.
            registry.RegisterCustomBindingFactory<Android.Widget.Button>("ButtonNewAlertBackground", view => new AlertButtonBackgroundColorBinding(view));

            // The layout name "MediaChooserType" maps to MediaChooserImageViewTargetBinding.
            registry.RegisterCustomBindingFactory<ImageView>("MediaChooserType", view => new MediaChooserImageViewTargetBinding(view));

            #endregion

            #region GenericTextView

            // "ForegroundText" and "ForegroundTextAsInt" are two generic TextView bindings with
            // separate classes, the second named for int values.
            registry.RegisterCustomBindingFactory<TextView>("ForegroundText", view => new GenericTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("ForegroundTextAsInt", view => new GenericTextViewAsIntTargetBinding(view));

            #endregion

            registry.RegisterCustomBindingFactory<ImageView>("SocialNetworkImage", view => new SocialNetworkImageViewTargetBinding(view));
            // "TextResources" and "HintResources" are registered for TextView, Button and
            // EditText, each with its own binding class.
            registry.RegisterCustomBindingFactory<TextView>("TextResources", view => new TextResourcesTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("HintResources", view => new HintResourcesTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.Button>("TextResources", view => new TextResourcesButtonTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.Button>("HintResources", view => new HintResourcesButtonTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.EditText>("TextResources", view => new TextResourcesEditTextTargetBinding(view));

            registry.RegisterCustomBindingFactory<Android.Widget.EditText>("HintResources", view => new HintResourcesEditTextTargetBinding(view));

            // The layout name "MySocialNetworksLabel" maps to
            // MySocialNetworksTextViewTargetBinding.
            registry.RegisterCustomBindingFactory<TextView>("MySocialNetworksLabel", view => new MySocialNetworksTextViewTargetBinding(view));

            // Repeats the earlier "StrongText" registration on TextView, again giving each bound
            // view a newly built StrongTextParser.
            registry.RegisterCustomBindingFactory<TextView>("StrongText", control => new AndroidStrongParserComponent(control, new StrongTextParser()));

            // The registration policy and privacy policy labels are separate TextView bindings
            // with separate classes.
            registry.RegisterCustomBindingFactory<TextView>("RegistrationPolicyLabel", view => new RegistrationPolicyTextViewTargetBinding(view));

            registry.RegisterCustomBindingFactory<TextView>("PrivacyPolicyLabel", view => new PrivacyPolicyTextViewTargetBinding(view));

            #region ButtonView
            // "ButtonEnabled" is registered on Button only, separate from the "IsEnabled" name
            // used on AppCompatCheckBox.
            registry.RegisterCustomBindingFactory<Android.Widget.Button>("ButtonEnabled", view => new EnabledButtonTargetBinding(view));
            #endregion

            // The base call comes after all custom registrations, so the default MvvmCross
            // factories are added once these are in place.
            base.FillTargetFactories(registry);
        }

        /// <summary>
        /// Supplies the logger provider MvvmCross uses for its own logging.
        /// </summary>
        protected override ILoggerProvider CreateLogProvider()
        {
#pragma warning disable CS0612 // Type or member is obsolete
            // The SerilogLoggerProvider constructor is marked obsolete. The warning is turned off
            // for this one statement only.
            return new SerilogLoggerProvider();
#pragma warning restore CS0612 // Type or member is obsolete
        }

        /// <summary>
        /// Sets the global Serilog logger to Debug level before the factory is created. The factory
        /// is built without a logger, so it writes through the static Log.Logger, and the
        /// assignment has to come first.
        /// </summary>
        protected override ILoggerFactory CreateLogFactory()
        {
            // MinimumLevel.Debug keeps Debug and higher events and drops Verbose ones. The new
            // logger replaces whatever Log.Logger held before.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .CreateLogger();

            // Each call builds a new factory and replaces Log.Logger again.
            return new SerilogLoggerFactory();
        }
    }
}
