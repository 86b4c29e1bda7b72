/*
 * Builds a points screen: when the view is created it styles the texts, the visit button and the
 * points area, and fills two recycler lists through static binding adapters. The points area is
 * built again on resume and whenever the view model reports ShouldInitBonuslyView as changed while
 * that flag is true and the view exists. Each build sets the progress bar from Points and
 * MaxPoints and registers the fragment as a one-shot global layout listener. Once the bar has a
 * measured width, that listener places the threshold cursor, its label and the progress label in
 * proportion to it. The view model subscription made in OnViewModelSet is removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Common;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.Sections;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile
{
    /// <summary>
    /// Implements the global layout listener itself so OnGlobalLayout can run after the progress
    /// bar is measured; the presentation attribute places it in the root fragment container with
    /// slide and fade animations.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.fragment_container, true, Resource.Animation.xamarin_slide_in_right, Resource.Animation.xamarin_slide_out_right, Resource.Animation.xamarin_fade_in, Resource.Animation.xamarin_fade_out)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.newuserprofile.NewUserProfileBonuslyFragment")]
    public class NewUserProfileBonuslyFragment : FragmentBase<NewUserProfileBonuslyViewModel>, ViewTreeObserver.IOnGlobalLayoutListener
    {
        protected override int FragmentId => Resource.Layout.fragment_user_profile_bonusly;

        protected override int SelectedMenuEntryId => 2131296289;

        #region Override

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Subscribed here and removed in OnDestroy; without that removal the view model's
            // event would keep a reference to this fragment after it is destroyed.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only this one property triggers work; every other property change is ignored.
            if(e.PropertyName == nameof(ViewModel.ShouldInitBonuslyView))
            {
                // View is null before the view is created and after it is destroyed, and
                // InitPointsView finds every widget through View, so a change arriving then is
                // skipped.
                if (ViewModel.ShouldInitBonuslyView && View != null)
                {
                    InitPointsView();
                }
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            // ViewModel is null if it was never set, and then there is no handler to remove.
            if(ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
            base.OnDestroy();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Also catches a flag that turned true while no view existed, since the property
            // handler skipped it at that time.
            if(ViewModel != null && ViewModel.ShouldInitBonuslyView)
            {
                InitPointsView();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Runs after base.OnViewCreated so the helpers, which read the View property rather
            // than the view argument, find the inflated layout.
            InitLayout(view);        
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.TextBonuslyTitle);
        }

        #endregion

        #region Helper

        private void InitLayout(View view)
        {
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.estimatedRewordsTitle), TypefaceStyle.Bold, 18f);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.estimatedRewordsExplanations), TypefaceStyle.Normal, 14f);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.level), TypefaceStyle.Bold, 16f);

            view.FindViewById<ImageView>(Resource.Id.visitBonusly).Background = ThemeHelper.GetRadiusCornerDrawable(Android.Graphics.Color.Transparent, 20);

            InitVisitBonuslyButton();
            // Runs unconditionally here, so the points area is formatted on every view creation
            // even when the flag is false.
            InitPointsView();
            InitRulesView();
        }

        /// <summary>
        /// Can run several times for one view; each run reapplies the same fonts and colors,
        /// rebuilds the colored legend views and registers another layout listener through
        /// InitProgressPointBar.
        /// </summary>
        private void InitPointsView()
        {
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsValue), TypefaceStyle.Bold, 30f);
            View.FindViewById<TextView>(Resource.Id.pointsValue).SetTextColor(Android.Graphics.Color.Black);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsTitle), TypefaceStyle.Normal, 14f);
            View.FindViewById<TextView>(Resource.Id.pointsTitle).SetTextColor(Android.Graphics.Color.Black);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsNegativeValue), TypefaceStyle.Bold, 20f);
            View.FindViewById<TextView>(Resource.Id.pointsNegativeValue).SetTextColor(Android.Graphics.Color.Black);
            
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsMaxValue), TypefaceStyle.Bold, 30f);
            View.FindViewById<TextView>(Resource.Id.pointsMaxValue).SetTextColor(Android.Graphics.Color.Black);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsMaxTitle), TypefaceStyle.Normal, 14f);
            View.FindViewById<TextView>(Resource.Id.pointsMaxTitle).SetTextColor(Android.Graphics.Color.Black);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsThresholdValue), TypefaceStyle.Bold, 14f);            
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsValueProgress), TypefaceStyle.Bold, 20f);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.pointsValueProgressTitle), TypefaceStyle.Normal, 14f);

            InitGreenView();
            InitPurpleView();            
            InitProgressPointBar();
        }

        private void InitProgressPointBar()
        {
            ProgressBar progressBar = View.FindViewById<ProgressBar>(Resource.Id.progressPointsBar);
            progressBar.Min = 0;
            // Values come straight from the view model; Android keeps Progress within Min and Max,
            // so Points above MaxPoints shows a full bar.
            progressBar.Max = ViewModel.MaxPoints;
            progressBar.Progress = ViewModel.Points;
            // Widths are zero until layout, so positioning is deferred to OnGlobalLayout, with the
            // fragment itself as the listener.
            progressBar.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        public void OnGlobalLayout()
        {
            ProgressBar progressBar = View.FindViewById<ProgressBar>(Resource.Id.progressPointsBar);
            // Removed first so this runs once per registration, and the layout passes caused by
            // the SetX and SetWidth calls below do not run it again.
            progressBar.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            View pointsThresholdCursor = View.FindViewById<View>(Resource.Id.pointsThresholdCursor);
            pointsThresholdCursor.Background = ThemeHelper.GetRadiusCornerDrawable(ThemeService.Instance.ViewLightGrayColor.ToAndroidColor(), 10);

            // Cast to double so the division is not integer division, which would give 0 for any
            // threshold below the maximum; ThresholdPoint 300 with MaxPoints 1000 gives 0.3.
            var ratio = (double)ViewModel.ThresholdPoint / ViewModel.MaxPoints;
            // A zero threshold leaves the cursor and its label where the layout put them.
            if(ratio > 0)
            {
                // Example: ratio 0.3, bar width 600 px and cursor width 10 px give newX = 180 + 10
                // = 190; the label gets the same x so it stays aligned with the cursor.
                float newX = (float)(ratio * progressBar.Width) + pointsThresholdCursor.Width;
                pointsThresholdCursor.SetX(newX);
                TextView pointsThresholdValue = View.FindViewById<TextView>(Resource.Id.pointsThresholdValue);
                pointsThresholdValue.SetX(newX);
            }

            // Same proportion for the current points, e.g. Points 400 of MaxPoints 1000 gives 0.4.
            var ratioNegativePoints = (double)ViewModel.Points / ViewModel.MaxPoints;
            if(ratioNegativePoints > 0)
            {
                // With a 600 px bar and ratio 0.4 the label becomes 240 px wide and starts at the
                // bar's own x, so it spans the filled part; at zero points it keeps its layout
                // width and position.
                int negativeBarWidth = (int)(ratioNegativePoints * progressBar.Width);

                TextView pointsValueProgress = View.FindViewById<TextView>(Resource.Id.pointsValueProgress);
                pointsValueProgress.SetWidth(negativeBarWidth);
                pointsValueProgress.SetX(progressBar.GetX());
            }
        }

        private void InitGreenView()
        {
            ImageView pointsGreenImage = View.FindViewById<ImageView>(Resource.Id.pointsGreenImage);            
            // The icon takes the lighter shade and the swatch below it the darker shade of the
            // same pair; InitPurpleView repeats this with the purple pair.
            ThemeHelper.FormatImageView(pointsGreenImage, ViewModel.BonuslyGreenLighterHexa, "#000000", 40);

            View.FindViewById<View>(Resource.Id.pointsGreenColor).Background = ThemeHelper.GetRadiusCornerDrawable(ViewModel.BonuslyGreenHexa.ToAndroidColor(), 10);            
        }

        private void InitPurpleView()
        {
            ImageView pointsPurpleImage = View.FindViewById<ImageView>(Resource.Id.pointsPurpleImage);
            ThemeHelper.FormatImageView(pointsPurpleImage, ViewModel.BonuslyPurpleLighterHexa, "#000000", 40);

            View.FindViewById<View>(Resource.Id.pointsPurpleColor).Background = ThemeHelper.GetRadiusCornerDrawable(ViewModel.BonuslyPurpleHexa.ToAndroidColor(), 10);            
        }

        private void InitVisitBonuslyButton()
        {
            ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.visitBonuslyText), ViewModel.BonuslyGreenHexa, "#FFFFFF");
        }

        private void InitRulesView()
        {
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.rulesTitle), TypefaceStyle.Bold, 16f);

            MvxRecyclerView pointsRulesRecycler = View.FindViewById<MvxRecyclerView>(Resource.Id.pointsRulesRecycler);
            // Each recycler gets its own adapter and its own dictionary, because
            // GetStaticBindingItem builds a new one on every call, but both apply the same item
            // formatting.
            pointsRulesRecycler.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingItem());
            // AddItemDecoration adds rather than replaces; InitRulesView is reached only from
            // InitLayout, so each created view gets a single 16 spacing decoration per list.
            pointsRulesRecycler.AddItemDecoration(new VerticalSpaceItemDecoration(16));

            MvxRecyclerView tipsRecycler = View.FindViewById<MvxRecyclerView>(Resource.Id.tipsRecycler);
            tipsRecycler.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingItem());
            tipsRecycler.AddItemDecoration(new VerticalSpaceItemDecoration(16));
        }

        #region BindingSet

        /// <summary>
        /// Maps an item layout resource id to the formatting applied to that layout's views when
        /// the adapter binds it. Only recycler_item_bonusly_points is registered: a title at size
        /// 15f and a content line at 13f in the alternate foreground color.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingItem()
        {
            var staticBindingSet = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet titleTextView = new StaticBindingSet();
            titleTextView.Bind<TextView>(Resource.Id.title).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15f);
            });
            titleTextView.Bind<TextView>(Resource.Id.content).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13f);
                textView.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
            });

            staticBindingSet.Add(Resource.Layout.recycler_item_bonusly_points, titleTextView);

            return staticBindingSet;
        }

        #endregion

        #endregion
    }
}
