/*
 * Screen for choosing descriptions of created content before it is shared, hosted in the root
 * activity's frame layout. Its action bar title follows the view model's TargetNetwork, and the up
 * indicator becomes a close icon while IsFirstStep is true. Both are kept current by a
 * PropertyChanged handler that is attached in OnViewModelSet and removed in OnDestroy. Back
 * presses are handed to CancelScheduledShare. On view creation, fixed texts are styled with theme
 * colours, and the list of languages with post counts gets a static binding set that styles each
 * row.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.ViewModels.Share.CreatedContent;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Enums;
using Android.OS;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;
using AndroidX.AppCompat.App;
using Renlaro.Eltaria.Mobile.Droid.Resources;
using MvvmCross.Platforms.Android.Views;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.CreatedContent
{
    /// <summary>
    /// Hosted in rootFrameLayout of the RootViewModel activity, added to the back stack, with fade
    /// animations for enter, exit and pop.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.rootFrameLayout, true,
        Resource.Animation.fragment_fade_in,
        Resource.Animation.fragment_fade_out,
        Resource.Animation.fragment_pop_fade_in,
        Resource.Animation.fragment_pop_fade_out)]
    public class ShareCreatedContentChooseDescriptionFragment : OldFragmentBase<ShareCreatedContentChooseDescriptionViewModel>
    {
        public ShareCreatedContentChooseDescriptionFragment()
        {
        }

        View _view;

        protected override int FragmentId => Resource.Layout.fragment_share_createdcontent_choose_description;

        /// <summary>
        /// The highlighted menu entry is resolved from the key "MenuEntryHome".
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override bool OnBackPressed()
        {
            // Whether the back press counts as handled depends only on what CancelScheduledShare
            // returns.
            return ViewModel.CancelScheduledShare();
        }

        public override void OnStart()
        {
            base.OnStart();

            // The icon is only set here when IsFirstStep is true; otherwise the current indicator
            // is left as it is.
            if (ViewModel.IsFirstStep)
            {
                // The host must be an AppCompatActivity with a support action bar.
                var sba = (AppCompatActivity)Activity;
                sba.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            // The view is reported to the logger every time it is created, including when it is
            // recreated.
            AppLogger.Instance.TrackView(this);
            return _view;
        }

        /// <summary>
        /// The enum name gets its first letter in upper case, so a value named "network" would be
        /// shown as "Network".
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            (Activity as RootActivity).SetSupportActionBarTitle(ViewModel.TargetNetwork.ToString().ToFirstLetterUpperCase());
        }

        void TargetNetworkChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            (Activity as RootActivity).SetSupportActionBarTitle(ViewModel.TargetNetwork.ToString().ToFirstLetterUpperCase());
        }

        [Android.Runtime.Preserve]        //Attribute to preserve usage from the Linker
        public override void OnViewModelSet()
        {
            // A named method, not a lambda, so that OnDestroy can remove this same handler.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only TargetNetwork and IsFirstStep are handled; every other property change is
            // ignored.
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(ViewModel.TargetNetwork):
                    TargetNetworkChanged(sender, propertyChangedEventArgs);
                    break;
                case nameof(ViewModel.IsFirstStep):
                    // As in OnStart, only a change to true sets the close icon.
                    if (ViewModel.IsFirstStep)
                    {
                        var sba = (AppCompatActivity)Activity;
                        sba.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close);
                    }
                    break;
                default:
                    break;
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Layout setup needs a created view, so it is skipped without one.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            View.FindViewById<TextView>(Resource.Id.noLanguageTitle).FormatViewText(TypefaceStyle.Bold, 15f);
            View.FindViewById<TextView>(Resource.Id.noLanguageNumber).FormatViewText(TypefaceStyle.Bold, 15f);
            // The list button is tinted with the theme's button colour.
            View.FindViewById<ImageView>(Resource.Id.noLanguageListButton).SetColorFilter(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.createdContentDescriptionTitle).FormatViewTitle(17f);

            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.mRecyclerViewLanguagesWithPostsCount);
            // The adapter gets a binding set keyed by the row layout id, along with the fragment's
            // binding context.
            recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetTagsStaticBindingSet());
        }

        IDictionary<int, StaticBindingSet> GetTagsStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSets = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet languageItemsBindingSet = new StaticBindingSet();

            languageItemsBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.languageWithPostsCountCardView)
              .Do(v =>
              {
                  // Each row card takes the theme's wall background colour.
                  v.SetCardBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
              });

            languageItemsBindingSet.Bind<TextView>(Resource.Id.languageWithPostsCountNumberPostText)
                .Do((textView) =>
                {
                    textView.FormatViewText(TypefaceStyle.Bold, 15f);
                });

            languageItemsBindingSet.Bind<TextView>(Resource.Id.languageWithPostsCountNumberPostTextLanguage)
                .Do((textView) =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 15f);
                });

            languageItemsBindingSet.Bind<ImageView>(Resource.Id.languageWithPostsCountRemoveLanguage)
                .Do(imageView =>
                {
                    // The mutated copy can be tinted without changing ic_delete where it is used
                    // elsewhere.
                    Drawable drawable = AndroidX.Core.Graphics.Drawable.DrawableCompat.Wrap(this.Context.GetDrawable(Resource.Drawable.ic_delete)).Mutate();
                    AndroidX.Core.Graphics.Drawable.DrawableCompat.SetTint(drawable, Android.Graphics.Color.White);

                    imageView.SetImageDrawable(drawable);
                    // The colour filter is applied on top of the white tint with the theme
                    // foreground colour.
                    imageView.SetColorFilter(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                    imageView.SetBackgroundResource(Resource.Drawable.bg_bot_btn);
                    // A single empty state set matches every view state, so the background tint is
                    // one colour in all states.
                    AndroidX.Core.View.ViewCompat.SetBackgroundTintList(imageView, new Android.Content.Res.ColorStateList(new int[][] { new int[] { } },
                        new int[] { global::Eltaria.Mobile.Theme.ThemeService.Instance.ActionShareSharedColor.ToAndroidColor() }));
                    // This second call replaces bg_bot_btn, so minus_custom is the background the
                    // row ends up with.
                    imageView.SetBackgroundResource(Resource.Drawable.minus_custom);
                });

            // Registered under the row layout id that the language list uses.
            staticBindingSets.Add(Resource.Layout.item_share_createdcontent_posts_options, languageItemsBindingSet);

            return staticBindingSets;
        }
    }
}
