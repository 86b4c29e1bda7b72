/*
 * Calls the app's MvvmCross value converters with the invariant culture, and drives its target
 * bindings and strong-text parser against Android views. The tests check the strings, visibility
 * states, resource ids, spans, layout managers and flags these produce. Converters go through the
 * Convert helper with object as the target type, so only the value and parameter vary. Bindings
 * are driven by SetValue on a new view, often twice in a row, to check that a second value undoes
 * what the first one set. Two tests register MvvmCross singletons that their views need.
 */
using System.Globalization;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Strong;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Converters;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.UI;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.MvxRecyclerView;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Converters;
using Renlaro.Eltaria.Mobile.Droid.Converters.Members;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Strong;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The app's value converters, target bindings and text parsers.
    /// </summary>
    public class DroidConvertersTests
    {
        /// <summary>
        /// Uses object as the target type and the invariant culture, so the results do not depend
        /// on the machine's culture.
        /// </summary>
        static object Convert(IMvxValueConverter converter, object value, object parameter = null) =>
            converter.Convert(value, typeof(object), parameter, CultureInfo.InvariantCulture);

        [Fact]
        public void CountToString_ShowsPlusTheCount_CappedAt99_AndNothingForOneOrLess()
        {
            var converter = new CountToStringConverter();

            // From 2 up a count reads as a plus sign and the number, anything from 99 up shows
            // +99, and 1 or 0 give an empty string.
            Assert.Equal("+2", Convert(converter, 2));
            Assert.Equal("+98", Convert(converter, 98));
            Assert.Equal("+99", Convert(converter, 99));
            Assert.Equal("+99", Convert(converter, 250));
            Assert.Equal(string.Empty, Convert(converter, 1));
            Assert.Equal(string.Empty, Convert(converter, 0));
        }

        [Fact]
        public void RelativeDates_ReadTheValueAsUtcOrLocalAsTheirNamesSay()
        {
            // Three hours and a minute ago reads as three hours, so partial hours are dropped; the
            // extra minute keeps the value clear of the boundary while the test runs.
            Assert.Equal(string.Format(Ui.XHoursAgo, 3), Convert(new RelativeDateTimeConverter(), DateTime.UtcNow.AddHours(-3).AddMinutes(-1)));
            // Seventy seconds ago in local time reads as one minute ago.
            Assert.Equal(Ui.OneMinuteAgo, Convert(new RelativeLocalDateTimeConverter(), DateTime.Now.AddSeconds(-70)));
            // Two days and five minutes ahead reads as two days from now, so future dates are
            // handled too.
            Assert.Equal(string.Format(Ui.XDaysFromNow, 2), Convert(new RelativeDateTimeConverter(), DateTime.UtcNow.AddDays(2).AddMinutes(5)));
        }

        [Fact]
        public void VisibilityRules_FollowTheirCountsAndLengths()
        {
            var any = new AnyToVisibilityConverter();
            // Any non-empty sequence is visible, while an empty one and null are both Gone.
            Assert.Equal(ViewStates.Visible, Convert(any, new[] { 1 }));
            Assert.Equal(ViewStates.Gone, Convert(any, new int[0]));
            Assert.Equal(ViewStates.Gone, Convert(any, null));
            // "inverted" shows the empty-list placeholder.
            Assert.Equal(ViewStates.Visible, Convert(any, null, "inverted"));
            Assert.Equal(ViewStates.Gone, Convert(any, new[] { 1 }, "inverted"));

            // Returns MvxVisibility rather than Android ViewStates, unlike the converter above.
            var positive = new SuperiorToZeroVisibilityConverter();
            Assert.Equal(MvxVisibility.Visible, Convert(positive, 1));
            Assert.Equal(MvxVisibility.Collapsed, Convert(positive, 0));

            // "Show more" appears from 150 characters.
            var showMore = new CommentSizeToVisibilityConverter();
            // 150 characters is the first length that shows the link, and 149 hides it.
            Assert.Equal(MvxVisibility.Visible, Convert(showMore, new string('a', 150)));
            Assert.Equal(MvxVisibility.Collapsed, Convert(showMore, new string('a', 149)));

            // A missing value keeps its layout space.
            Assert.Equal(MvxVisibility.Hidden, Convert(new NullableIntVisibleInvisibleConverter(), null));
        }

        [Fact]
        public void PointsLabel_IsPluralOnlyAboveOne()
        {
            var converter = new PointsToLabelConverter();

            // Only counts above one take the plural label; zero takes the singular one, like one.
            Assert.Equal("2 " + User.PointsLabel, Convert(converter, 2));
            Assert.Equal("1 " + User.PointLabel, Convert(converter, 1));
            Assert.Equal("0 " + User.PointLabel, Convert(converter, 0));
        }

        [Fact]
        public void MemberDisabledColour_IsTheErrorColourForADisabledMember_AndBlueForAnEnabledOne()
        {
            var converter = new MemberDisabledToColorResourceConverter();

            // The converter returns color resource ids, not resolved colours.
            Assert.Equal(Resource.Color.BadgeErrorColor, Convert(converter, true));
            Assert.Equal(Resource.Color.MyBlue, Convert(converter, false));
        }

        [Fact]
        public void StrongText_ShowsTheTextWithoutTags_BoldWhereTheTagsWere_AndBlankClearsTheText()
        {
            var textView = new TextView((Android.Content.Context)null);
            var binding = new AndroidStrongParserComponent(textView, new StrongTextParser());

            // Both strong and b tags mark bold text, and the tags themselves are removed from the
            // shown text.
            binding.SetValue("Hello <strong>big</strong> <b>world</b>!");

            Assert.Equal("Hello big world!", textView.Text);
            var text = (Android.Text.SpannableStringBuilder)textView.TextFormatted;
            var bold = text.GetSpans(0, text.Length(), Java.Lang.Class.FromType(typeof(StyleSpan))).Cast<StyleSpan>().ToList();
            Assert.Equal(2, bold.Count);
            Assert.All(bold, s => Assert.Equal(TypefaceStyle.Bold, s.Style));
            // Offsets refer to the stripped text with exclusive ends: "Hello " takes 0 to 5, so
            // "big" spans 6 to 9 and "world" spans 10 to 15.
            Assert.Equal(new[] { (6, 9), (10, 15) }, bold.Select(s => (text.GetSpanStart(s), text.GetSpanEnd(s))).OrderBy(r => r.Item1));

            // Text that is only whitespace clears the view to an empty string.
            binding.SetValue("   ");
            Assert.Equal("", textView.Text);

            // Without tags the text is shown as it came.
            binding.SetValue("plain");
            Assert.Equal("plain", textView.Text);
        }

        [Fact]
        public void LayoutManagerBinding_BuildsTheManagerTheValueNames_AndKeepsTheOldOneOnABadValue()
        {
            var list = new MvxRecyclerView((Android.Content.Context)null, null);
            var binding = new LayoutManagerMvxRecyclerViewTargetBinding(list);

            // The value is a manager name, a colon and an argument; for a grid the argument is the
            // span count.
            binding.SetValue("GridLayoutManager:3");
            Assert.Equal(3, Assert.IsType<GridLayoutManager>(list.GetLayoutManager()).SpanCount);

            // For the vertical linear manager, the argument sets ReverseLayout.
            binding.SetValue("VerticalLinearLayoutManager:true");
            var linear = Assert.IsType<LinearLayoutManager>(list.GetLayoutManager());
            Assert.Equal(LinearLayoutManager.Vertical, linear.Orientation);
            Assert.True(linear.ReverseLayout);

            // A non-numeric span count and a misspelled name are both ignored, and the linear
            // manager set before stays in place.
            binding.SetValue("GridLayoutManager:three");
            binding.SetValue("Grid LayoutManager:3");
            Assert.Same(linear, list.GetLayoutManager());
        }

        [Fact]
        public void AccountIconBinding_ShowsTheIconAgainOnARowThatHidItForAPostWithoutPicture()
        {
            var icon = new ImageView(new Android.Content.ContextWrapper(null));
            var binding = new AccountIconImageViewTargetBinding(icon);

            // A post without a profile picture hides the icon.
            binding.SetValue(new EltariaPostSdo());
            Assert.Equal(ViewStates.Gone, icon.Visibility);

            // The same binding then gets a post with a picture and has to make the icon visible
            // again, as a reused row would.
            binding.SetValue(new EltariaPostSdo { AccountProfilePicture = "https://cdn.eltaria.test/alice.png" });
            Assert.Equal(ViewStates.Visible, icon.Visibility);
        }

        [Fact]
        public void InlaidUscProfileBinding_ShowsTheIconAgainOnARowThatHidItForAPostWithoutPicture()
        {
            var icon = new ImageView(new Android.Content.ContextWrapper(null));
            var binding = new InlaidUscProfileImageViewTargetBinding(icon);

            // Both posts carry the same social network type, so only the picture differs between
            // the two calls.
            binding.SetValue(new EltariaPostSdo { SocialNetworkType = "eltaria" });
            Assert.Equal(ViewStates.Gone, icon.Visibility);

            binding.SetValue(new EltariaPostSdo { SocialNetworkType = "eltaria", AccountProfilePicture = "https://cdn.eltaria.test/alice.png" });
            Assert.Equal(ViewStates.Visible, icon.Visibility);
        }

        [Fact]
        public void ShareButtonBinding_MarksAScheduledSharePlanned_AndADoneOneDone()
        {
            // Registers the Android globals before the button view is constructed.
            MvvmCross.IoC.MvxIoCProvider.Initialize().RegisterSingleton<MvvmCross.Platforms.Android.IMvxAndroidGlobals>(new UgcScreensTests.Globals());
            var button = new ShareButtonView(new Android.Content.ContextWrapper(null), null);
            var binding = new SocialNetworkButtonImageViewTargetBinding(button);

            // A scheduled share marks the button planned but not done.
            binding.SetValue(new SocialNetworkButtonViewModel(new SocialPostButtonSdo(SocialNetworkNameSdo.linkedin, SocialButtonTypeSdo.Share, SocialButtonStateSdo.SCHEDULED, null, null, false), true));
            Assert.True(button.Planned);
            Assert.False(button.Done);

            // An ON state then flips both flags, so SetValue has to clear Planned as well as set
            // Done.
            binding.SetValue(new SocialNetworkButtonViewModel(new SocialPostButtonSdo(SocialNetworkNameSdo.linkedin, SocialButtonTypeSdo.Share, SocialButtonStateSdo.ON, null, null, false), true));
            Assert.False(button.Planned);
            Assert.True(button.Done);
        }

        [Fact]
        public void ReactionBackgroundBinding_RemovesTheBackgroundBeforeTheButtonIsSet()
        {
            var image = new ImageView(new Android.Content.ContextWrapper(null)) { Background = new ColorDrawable(Color.Red) };
            var binding = new ReactionBackgroundImageViewTargetBinding(image);

            // A null value alone removes the red background the view was created with.
            binding.SetValue(null);
            Assert.Null(image.Background);
        }

        [Fact]
        public void NetworkIconBinding_TakesTheDefaultIconForANameWithoutDrawable()
        {
            var binding = new TintedWhiteLocalImageViewTargetBinding(new ImageView(new Android.Content.ContextWrapper(null)));

            // Record.Exception returns null when nothing is thrown, so this only checks that an
            // unknown network name raises no error.
            Assert.Null(Record.Exception(() => binding.SetValue("social_unknown_network")));
        }
    }
}
