using Android.App;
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
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity(rootActivity));
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MvxEltariaViewPresenter).Assembly }));

            try
            {
                await root.GoToFailedCommand.ExecuteAsync();

                var shown = Assert.Single(rootActivity.SupportFragmentManager.Fragments);
                Assert.IsType<FailedUGCsFragment>(shown);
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

        private sealed class TopActivity : IMvxAndroidCurrentTopActivity
        {
            public TopActivity(Activity activity) => Activity = activity;

            public Activity Activity { get; }
        }
    }
}
