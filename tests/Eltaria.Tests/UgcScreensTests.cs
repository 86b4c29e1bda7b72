/*
 * Checks written-content screens and uploads on Android. The failed-posts command of the root
 * screen puts the failed list in the root activity's content frame. A picked picture is read
 * through its content address, written to the blob address the web API hands back and then
 * finalized. A shared video whose metadata can't be read still comes back as a video. The two
 * media tests point ContextWrapper.DataDirectory at a fresh folder and restore it in finally, so
 * no later test in the collection sees the change.
 */
using Android.App;
using Android.Content;
using Android.Provider;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.CrossPlugins.Upload;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Newtonsoft.Json;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Upload;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Media;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.Core.ViewModels.Root;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Presenters;
using MvvmCross.Views;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.FailedUGCs;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The screens of written content as Android's presenter shows them.
    /// </summary>
    [Collection("WebApiRoot")]
    public class UgcScreensTests
    {
        [Fact]
        public async Task FailedPostsButton_ShowsTheFailedPostsListInTheRootScreen()
        {
            ViewModelHost.Start();
            var root = new RootViewModel();
            var rootActivity = new RootActivity { ViewModel = root };
            // The root activity is registered as the top activity, so the presenter places
            // fragments in its fragment manager.
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new RootScreensTests.TopActivity(rootActivity));
            // The presenter is given the assembly that holds it, so it can find the view types to
            // show.
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MvxEltariaViewPresenter).Assembly }));

            try
            {
                await root.GoToFailedCommand.ExecuteAsync();

                // Exactly one fragment must be present after the command, so a second or missing
                // navigation fails here.
                var shown = Assert.Single(rootActivity.SupportFragmentManager.Fragments);
                Assert.IsType<FailedUGCsFragment>(shown);
                // The fragment must sit in the content frame, not in some other container of the
                // root activity.
                Assert.Equal(Resource.Id.content_frame, shown.Id);
                Assert.IsType<FailedUGCsViewModel>(((IMvxView)shown).ViewModel);
            }
            finally
            {
                // The screens leave the messenger, as when the app closes them.
                foreach (var fragment in rootActivity.SupportFragmentManager.Fragments)
                    ((IMvxView)fragment).ViewModel?.ViewDestroy();
                root.ViewDestroy();
            }
        }

        [Fact]
        public async Task PickedPicture_IsWrittenToItsBlob_AndFinalizedUnderTheIdItIsPostedWith()
        {
            // The device holds a picture; the gallery's pick hands its content address only.
            var device = ContextWrapper.DataDirectory;
            // A unique temporary folder per run keeps files left by earlier runs out of this one.
            ContextWrapper.DataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var picture = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "DCIM", "lunch.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            File.WriteAllText(picture, "picture bytes");
            ViewModelHost.Start();
            var client = new AndroidUploadClient();
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidGlobals>(new Globals());
            Mvx.IoCProvider.RegisterSingleton<UploadClient>(client);
            // The query's first row is taken as the picture's id, from which its content address
            // is built below.
            var media = new Application().ContentResolver.Query(MediaStore.Files.GetContentUri("external"), new[] { MediaStore.IMediaColumns.Id }, null, null, null);
            media.MoveToFirst();
            var image = new UploadImageViewModel(new MediaInfos
            {
                OpenableData = ContentUris.WithAppendedId(MediaStore.Files.GetContentUri("external"), media.GetLong(0)),
                Filename = "lunch", Extension = ".png", MediaType = MediaCenterType.picture
            }, MediaStyleSdo.Ugc) { MediaDescription = new SubmittedMediaDescription { OriginalFileName = "lunch", FileSize = 13 } };
            // The trailing slash is trimmed so that root + "/blobs" never holds a double slash.
            var root = GlobalConfiguration.WebApiRootUrl.TrimEnd('/');
            // The four routes follow the upload in order: the container endpoint, a signed blob
            // address under it, the blob write answered with 201, and the finalize call that
            // returns the media.
            using var api = new FakeWebApi()
                .Route("GET", "/Media/GetNewUploadInfos", new { Success = true, UploadInfos = new { ContainerEndpoint = root + "/blobs" } })
                .Route("POST", "/Media/GetSasKey", new { Success = true, UploadInfos = new { SasKey = root + "/blobs/lunch?sig=s" } })
                .Route("PUT", "/blobs/lunch", "", status: 201)
                .Route("POST", "/Media/FinalizeMediaSubmission", new { Success = true, Media = new { Id = Guid.NewGuid(), Short = "lunch1" } });
            var results = new List<UploadTaskResult>();
            try
            {
                // Preparation runs before the upload, which reports its outcome only through the
                // callback given to it.
                await client.PrepareBackgroundUpload(CancellationToken.None, image, image.MediaInfos, () => { });
                await image.UploadFromBackgroundAsync(UploadType.Ugc, true, r => results.Add(r), () => { });
                // The upload finishes in the background, so the test waits until its single result
                // has arrived.
                await ViewModelHost.Until(() => results.Count == 1);

                // The blob holds the file's own text, which proves that the content address was
                // read.
                Assert.Equal("picture bytes", api.Body("/blobs/lunch"));
                var finalized = JsonConvert.DeserializeObject<SubmittedMediaDescription>(api.Body("/Media/FinalizeMediaSubmission"));
                // FileSize 13 is the length of "picture bytes" (7 + 1 + 5 characters), and the
                // finalize body must repeat it along with the prepared media id.
                Assert.Equal((image.PrepareUploadDatas.MediaId, "lunch", 13L), (finalized.MediaId, finalized.OriginalFileName, finalized.FileSize));
                // The post is submitted with the ids of its media's descriptions.
                Assert.Equal(image.PrepareUploadDatas.MediaId, image.MediaDescription.MediaId);
            }
            finally
            {
                ContextWrapper.DataDirectory = device;
            }
        }

        /// <summary>
        /// The file holds plain text, so the metadata retriever finds nothing in it.
        /// </summary>
        [Fact]
        public void SharedVideo_WhoseMetadataGivesNoSize_IsStillReadAsAVideo()
        {
            // The device holds a video whose metadata the retriever can't read.
            var device = ContextWrapper.DataDirectory;
            ContextWrapper.DataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var video = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "DCIM", "party.mp4");
            Directory.CreateDirectory(Path.GetDirectoryName(video));
            File.WriteAllText(video, "video bytes");
            ViewModelHost.Start();
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidGlobals>(new Globals());
            try
            {
                var media = new Application().ContentResolver.Query(MediaStore.Files.GetContentUri("external"), new[] { MediaStore.IMediaColumns.Id }, null, null, null);
                media.MoveToFirst();
                var shared = ContentUris.WithAppendedId(MediaStore.Files.GetContentUri("external"), media.GetLong(0));

                var infos = Assert.Single(new Application().GetMediaInfosFromContentUris(new[] { shared }));
                // The type is still video, the name is "party" without its extension, and the
                // unreadable duration comes back as 0.
                Assert.Equal((MediaCenterType.video, "party", 0L), (infos.MediaType, infos.Filename, infos.Duration));
            }
            finally
            {
                ContextWrapper.DataDirectory = device;
            }
        }

        /// <summary>
        /// Supplies the app's namespace and assembly and a new Application as the context, for code
        /// that resolves the Android globals.
        /// </summary>
        internal sealed class Globals : IMvxAndroidGlobals
        {
            public string ExecutableNamespace => "Renlaro.Eltaria.Mobile.Droid";
            public System.Reflection.Assembly ExecutableAssembly => typeof(MainApplication).Assembly;
            public Context ApplicationContext { get; } = new Application();
        }
    }
}
