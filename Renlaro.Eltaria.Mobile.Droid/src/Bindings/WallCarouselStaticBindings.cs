/*
 * Builds static styling bindings, each an integer key mapped to a StaticBindingSet whose entries
 * pair a view id with an action that applies theme colors, text formatting or text.
 * GetStaticBindingSet fills the caller's dictionary with five sets, one from each private helper,
 * and returns that same instance. The Flashpoll set also gives two nested MvxRecyclerViews their
 * own StaticBindableRecyclerAdapter, built from smaller radio and checkbox sets, which is why the
 * Android binding context is passed through. Colors are read from ThemeService.Instance at the
 * moment each action runs, not when the set is built.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Android.Graphics;
using Android.Media;
using Android.Text;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.DroidX.RecyclerView;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Binding.Expression;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    /// <summary>
    /// Holds only static methods and keeps no state between calls; every call builds new binding
    /// sets.
    /// </summary>
    public class WallCarouselStaticBindings
    {
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so a dictionary that already
        /// holds any of the five keys, or a second call on the same dictionary, fails partway with
        /// the earlier sets already added.
        /// </summary>
        public static IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet(
            Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary, IMvxAndroidBindingContext ctx)
        {
            // The helpers do not depend on each other; their order only decides which keys are
            // already added if one Add throws.
            GetPinedIdeaBindingSet(staticBindingSetDictionary);
            GetPinedNoImageBindingSet(staticBindingSetDictionary);
            GetPinedMultiImageBindingSet(staticBindingSetDictionary);
            // ctx is forwarded only here, because the nested recycler adapters are the only place
            // that needs it.
            GetFlashpollBindingSet(staticBindingSetDictionary, ctx);
            GetPollSMCBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// Builds the PinedIdea set: a card background, four text views formatted as one title and
        /// three smaller texts, and an image view tinted with ButtonsColor.
        /// </summary>
        private static void GetPinedIdeaBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> moblockBindingSetDictionnary)
        {
            var pinedIdeaBindingSet = new StaticBindableAdapter.StaticBindingSet();

            pinedIdeaBindingSet.Bind<AndroidX.CardView.Widget.CardView>(2131298376)
                .Do((AndroidX.CardView.Widget.CardView cardView) =>
                {
                    cardView.SetCardBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
                });

            pinedIdeaBindingSet.Bind<Android.Widget.TextView>(2131298383)
                .Do((Android.Widget.TextView v) =>
                {
                    // The title is set at size 17, then the other texts at 12, 10 and 10; the
                    // numbers are passed straight to ThemeHelper.
                    ThemeHelper.FormatViewTitle(v, 17);
                });

            pinedIdeaBindingSet.Bind<Android.Widget.TextView>(2131298384)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 12);
                });

            pinedIdeaBindingSet.Bind<Android.Widget.TextView>(2131298380)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 10);
                });

            pinedIdeaBindingSet.Bind<Android.Widget.TextView>(2131298378)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 10);
                });

            // SrcIn makes the whole icon take ButtonsColor while keeping its shape; the
            // PinedMultiImage set tints its icon with ViewsForegroundColor instead.
            pinedIdeaBindingSet.BindImageView(2131298304)
                .Do((Android.Widget.ImageView imageView) =>
                {
                    imageView.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(),
                        PorterDuff.Mode.SrcIn);
                });

            // Each set goes under its own key; the five keys must all differ, or Add throws.
            moblockBindingSetDictionnary.Add(2131493259, pinedIdeaBindingSet);
        }

        /// <summary>
        /// Same pattern as PinedIdea without an image view: a card, a title at 17, and four texts
        /// at 15, 12, 10 and 10.
        /// </summary>
        private static void GetPinedNoImageBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> moblockBindingSetDictionnary)
        {
            var pinedNoImageBindingSet = new StaticBindableAdapter.StaticBindingSet();

            pinedNoImageBindingSet.Bind<AndroidX.CardView.Widget.CardView>(2131298493)
                .Do((AndroidX.CardView.Widget.CardView cardView) =>
                {
                    cardView.SetCardBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
                });

            pinedNoImageBindingSet.Bind<Android.Widget.TextView>(2131298499)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewTitle(v, 17);
                });

            pinedNoImageBindingSet.Bind<Android.Widget.TextView>(2131298495)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 15);
                });

            pinedNoImageBindingSet.Bind<Android.Widget.TextView>(2131298501)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 12);
                });

            pinedNoImageBindingSet.Bind<Android.Widget.TextView>(2131298488)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 10);
                });

            pinedNoImageBindingSet.Bind<Android.Widget.TextView>(2131298494)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 10);
                });

            moblockBindingSetDictionnary.Add(2131493268, pinedNoImageBindingSet);
        }


        /// <summary>
        /// PinedMultiImage set: a card, a title at the smaller size 12, texts at 12, 10 and 10, and
        /// an icon tinted with ViewsForegroundColor rather than ButtonsColor.
        /// </summary>
        private static void GetPinedMultiImageBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> moblockBindingSetDictionnary)
        {
            var pinedMultiImageBindingSet = new StaticBindableAdapter.StaticBindingSet();

            pinedMultiImageBindingSet.Bind<AndroidX.CardView.Widget.CardView>(2131298478)
                .Do((AndroidX.CardView.Widget.CardView cardView) =>
                {
                    cardView.SetCardBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
                });

            pinedMultiImageBindingSet.Bind<Android.Widget.TextView>(2131298486)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewTitle(v, 12);
                });

            pinedMultiImageBindingSet.Bind<Android.Widget.TextView>(2131298487)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 12);
                });

            pinedMultiImageBindingSet.Bind<Android.Widget.TextView>(2131298473)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 10);
                });

            pinedMultiImageBindingSet.Bind<Android.Widget.TextView>(2131298479)
                .Do((Android.Widget.TextView v) =>
                {
                    ThemeHelper.FormatViewText(v, TypefaceStyle.Normal, 10);
                });

            pinedMultiImageBindingSet.BindImageView(2131298484)
                .Do((Android.Widget.ImageView imageView) =>
                {
                    imageView.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(),
                        PorterDuff.Mode.SrcIn);
                });

            moblockBindingSetDictionnary.Add(2131493267, pinedMultiImageBindingSet);
        }


        /// <summary>
        /// Flashpoll set: a text view filled with FlashPoll.TxtVoteButton, the card background, an
        /// italic text at 15, and two MvxRecyclerViews that each get a nested adapter.
        /// </summary>
        private static void GetFlashpollBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> moblockBindingSetDictionnary, IMvxAndroidBindingContext ctx)
        {
            StaticBindableAdapter.StaticBindingSet flashpollBindingSet = new StaticBindableAdapter.StaticBindingSet();

            flashpollBindingSet.BindTextView(2131298367)
                .Do((Android.Widget.TextView textView) =>
                {
                    // The text comes from the embedded FlashPoll resources, and SetAllCaps(false)
                    // shows it in its own case even if the view's style turns on all caps.
                    textView.Text = global::Eltaria.Mobile.EmbeddedResources.FlashPoll.TxtVoteButton;
                    textView.SetAllCaps(false);
                });

            flashpollBindingSet.Bind<AndroidX.CardView.Widget.CardView>(2131298359)
                .Do((AndroidX.CardView.Widget.CardView view) =>
                {
                    view.SetCardBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
                });

            flashpollBindingSet.Bind<Android.Widget.TextView>(2131298366)
                .Do((Android.Widget.TextView view) =>
                {
                    view.FormatViewText(TypefaceStyle.Italic, 15);
                });

            flashpollBindingSet.Bind<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(2131298365)
                .Do((MvvmCross.DroidX.RecyclerView.MvxRecyclerView view) =>
                {
                    // A new StaticBindableRecyclerAdapter and a new radio dictionary are created
                    // every time this action runs, using the ctx captured from the
                    // GetStaticBindingSet call.
                    view.Adapter = new StaticBindableAdapter.StaticBindableRecyclerAdapter(ctx, GetQpRadioBindingSet());
                });

            flashpollBindingSet.Bind<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(2131298360)
                .Do((MvvmCross.DroidX.RecyclerView.MvxRecyclerView view) =>
                {
                    // Same as the list above, but for the second list, with the checkbox set from
                    // GetQpCbBindingSet.
                    view.Adapter = new StaticBindableAdapter.StaticBindableRecyclerAdapter(ctx, GetQpCbBindingSet());
                });

            moblockBindingSetDictionnary.Add(2131493257, flashpollBindingSet);
        }

        /// <summary>
        /// The PollSMC set has a single entry that only turns off all caps on one text view,
        /// leaving its text as the layout or other bindings set it.
        /// </summary>
        private static void GetPollSMCBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> moblockBindingSetDictionnary)
        {
            var pollSmcBindingSet = new StaticBindableAdapter.StaticBindingSet();

            pollSmcBindingSet.BindTextView(2131298525)
                .Do((Android.Widget.TextView textView) =>
                {
                    textView.SetAllCaps(false);
                });

            moblockBindingSetDictionnary.Add(2131493271, pollSmcBindingSet);
        }


        /// <summary>
        /// Returns a one-entry dictionary in which the RadioButton's text color follows
        /// ViewsForegroundColor; each call builds a new dictionary, so adapters made from separate
        /// calls do not share one.
        /// </summary>
        private static IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetQpRadioBindingSet()
        {
            IDictionary<int, StaticBindableAdapter.StaticBindingSet> radioBindingSetDictionnary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            var qpAnswerRadioBindingSet = new StaticBindableAdapter.StaticBindingSet();

            qpAnswerRadioBindingSet.Bind<Android.Widget.RadioButton>(2131298869)
                .Do((Android.Widget.RadioButton view) =>
                {
                    view.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });
            radioBindingSetDictionnary.Add(2131493318, qpAnswerRadioBindingSet);
            return radioBindingSetDictionnary;
        }

        /// <summary>
        /// Checkbox counterpart of GetQpRadioBindingSet, giving the CheckBox the same
        /// ViewsForegroundColor text.
        /// </summary>
        private static IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetQpCbBindingSet()
        {
            IDictionary<int, StaticBindableAdapter.StaticBindingSet> cbBindingSetDictionnary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            var bindingSet = new StaticBindableAdapter.StaticBindingSet();

            bindingSet.Bind<Android.Widget.CheckBox>(2131298865)
                .Do((Android.Widget.CheckBox view) =>
                {
                    view.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });
            cbBindingSetDictionnary.Add(2131493317, bindingSet);
            return cbBindingSetDictionnary;
        }

        /// <summary>
        /// Builds a one-entry set whose TextView gets normal-weight text at size 15 through the
        /// FormatViewText extension.
        /// </summary>
        private static IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetQpAnswersBindingSet()
        {
            IDictionary<int, StaticBindableAdapter.StaticBindingSet> answersBindingSetDictionnary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            var qpAnswerBindingSet = new StaticBindableAdapter.StaticBindingSet();

            qpAnswerBindingSet.Bind<Android.Widget.TextView>(2131298862)
                .Do((Android.Widget.TextView view) =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 15);
                });
            answersBindingSetDictionnary.Add(2131493316, qpAnswerBindingSet);
            return answersBindingSetDictionnary;
        }
    }
}
