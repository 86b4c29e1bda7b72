/*
 * Drives the app's Android helpers directly, with no screen running, by feeding them the calls
 * Android would make. A scroll listener gets hand-made scroll events over a 40-item list and is
 * checked for when it asks for a page and when it shows the go-up button. A poll colour binding
 * gets posts with and without their own colour, and an image target gets a ready drawable. The
 * fingerprint helper gets Android's error codes, and its reports are collected through the small
 * callback at the end of the class.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.Theme;
using MvvmCross.DroidX.RecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Generic;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Biometrics;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlideTargets;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The app's list listeners, post colour bindings, Glide targets and fingerprint helper.
    /// </summary>
    public class DroidHelpersTests
    {
        [Fact]
        public void FeedPaging_AsksForMoreOnlyWhenScrolledDownWithin15ItemsOfTheEnd_AndShowsGoUpPastTheTop()
        {
            var context = new Android.Content.ContextWrapper(null);
            var list = new RecyclerView(context);
            var layout = new LinearLayoutManager(context);
            list.SetLayoutManager(layout);
            list.SetAdapter(new MvxRecyclerAdapter { ItemsSource = Enumerable.Range(0, 40).ToList() });
            var goUp = new ImageView(context) { Visibility = ViewStates.Gone };
            var asked = 0;
            // The callback only counts calls, so each assert below reads how many times the
            // listener asked for another page.
            var listener = new HomeLoadMoreOnScrollListener(() => asked++, goUp);

            // A layout pass scrolls while idle: nothing is asked.
            layout.ScrollToPosition(30);
            listener.OnScrolled(list, 0, 10);
            Assert.Equal(0, asked);

            // From here the scrolls happen during a drag, so they are treated as the user's own.
            listener.OnScrollStateChanged(list, 1); // dragging
            // Position 24 leaves 16 of the 40 items below it, one more than 15, so scrolling down
            // asks nothing. The button still shows because the list is past its top.
            layout.ScrollToPosition(24);
            listener.OnScrolled(list, 0, 10);
            Assert.Equal(0, asked);
            Assert.Equal(ViewStates.Visible, goUp.Visibility);

            // At 25 exactly 15 items remain. A scroll up (negative dy) asks nothing, and the same
            // position scrolled down asks once.
            layout.ScrollToPosition(25);
            listener.OnScrolled(list, 0, -10);
            Assert.Equal(0, asked);
            listener.OnScrolled(list, 0, 10);
            Assert.Equal(1, asked);

            // Back at the first item and moving up, the go-up button is hidden again.
            layout.ScrollToPosition(0);
            listener.OnScrolled(list, 0, -10);
            Assert.Equal(ViewStates.Gone, goUp.Visibility);
        }

        [Fact]
        public void PollColours_AreThePostsOwn_ElseTheThemesDefaults()
        {
            var view = new View(new Android.Content.ContextWrapper(null));
            var binding = new PollTitleBackgroundViewTargetBinding(view);

            binding.SetValue(new EltariaPostSdo { PollInfos = new EltariaPostPollSdo { TitleBackColor = "#112233" } });
            Assert.Equal("#112233".ToAndroidColor(), ((ColorDrawable)view.Background).Color);

            // A colour string of only whitespace counts as no colour, so the theme's poll title
            // background is used.
            binding.SetValue(new EltariaPostSdo { PollInfos = new EltariaPostPollSdo { TitleBackColor = " " } });
            Assert.Equal(ThemeService.Instance.PollTitleBackground.ToAndroidColor(), ((ColorDrawable)view.Background).Color);
        }

        [Fact]
        public void BackgroundTarget_WithoutLayerTint_SetsAPlainDrawableAsTheBackground()
        {
            var view = new View(new Android.Content.ContextWrapper(null));
            var drawable = new ColorDrawable(Android.Graphics.Color.Red);

            // The transition is null, and Assert.Same checks that the very drawable instance
            // becomes the background, with no layer wrapped around it.
            new ViewCompatBackgroundTarget(view).OnResourceReady(drawable, null);

            Assert.Same(drawable, view.Background);
        }

        [Fact]
        public void Fingerprint_AndroidsErrorCodes_AreReportedAsTheirErrors()
        {
            var callback = new FingerprintCallback();
            // The helper is built over a compat fingerprint manager for a bare context wrapper,
            // and only its error callback is exercised here.
            var helper = new FingerprintUiHelper(AndroidX.Core.Hardware.Fingerprint.FingerprintManagerCompat.From(new Android.Content.ContextWrapper(null)), callback);

            // Android's codes: 7 a lockout for a while, 9 one until the device is unlocked otherwise,
            // 5 the listen's cancellation signal cancelled (the screen pausing), 1 no hardware.
            helper.OnAuthenticationError(7, "Too many attempts. Try again later.");
            helper.OnAuthenticationError(9, "Too many attempts. Fingerprint sensor disabled.");
            helper.OnAuthenticationError(5, "Fingerprint operation canceled.");
            helper.OnAuthenticationError(1, "Fingerprint hardware not available.");

            // The expected list follows the order of the calls, so each code is matched against
            // its own error.
            Assert.Equal(new[] { FingerprintAuthenticationResult.ErrorCode.Lockout, FingerprintAuthenticationResult.ErrorCode.LockoutPermanent,
                FingerprintAuthenticationResult.ErrorCode.Cancelled, FingerprintAuthenticationResult.ErrorCode.ErrorHwUnavailable }, callback.Errors);
        }

        /// <summary>
        /// Keeps each error the helper reports, in the order reported, and ignores success and
        /// failure.
        /// </summary>
        private class FingerprintCallback : FingerprintUiHelper.ICallback
        {
            public List<FingerprintAuthenticationResult.ErrorCode> Errors { get; } = new();

            public void OnAuthenticated() { }

            public void OnError(FingerprintAuthenticationResult.ErrorCode errorCode) => Errors.Add(errorCode);

            public void OnFailed() { }
        }
    }
}
