/*
 * Shows the WhatsApp choose-preview screen as a fragment hosted in the root view model's root
 * frame. It logs the view when created, formats the title and gives the recycler view an adapter
 * whose group cards and names take their colors and fonts from the theme.
 */
using Android.OS;
using Android.Views;
using AndroidX.CardView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.WhatsApp;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Android.Widget;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.WhatsApp
{
    /// <summary>
    /// Shown in root_frame under RootViewModel and added to the back stack; the four animations run
    /// on entering, exiting, popping back in and popping back out.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.root_frame, true, Resource.Animation.slide_in_top, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.slide_out_bottom)]
    public class ShareWhatsAppChoosePreviewFragment : FragmentBase<ShareWhatsAppChoosePreviewViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_share_whats_app_choose_preview;
        /// <summary>
        /// Uses the menu view id that the GetMenuEntryViewId extension returns for the home entry
        /// key.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call inflates the layout from FragmentId; the result is returned unchanged
            // after the view is tracked.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout reads base.View, so it runs only when a view was actually created.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        void InitLayout()
        {
            // The title is formatted at size 17.
            Renlaro.Eltaria.Mobile.Droid.Helpers.ThemeHelper.FormatViewTitle(base.View.FindViewById<TextView>(Resource.Id.share_title_whatsapp_choose_layout), 17f);
            var recyclerView = base.View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.whatsapp_choose_recycler_view_recycler_view);
            // A null is passed if the binding context is not an IMvxAndroidBindingContext, because
            // the cast uses "as".
            recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetTagsStaticBindingSet());
        }

        /// <summary>
        /// Maps the WhatsApp item layout to one binding set: each group card gets the wall
        /// background color and each group name gets normal weight at size 15.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetTagsStaticBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            var articleBindingSet = new StaticBindingSet();
            articleBindingSet.Bind<CardView>(Resource.Id.share_group_name_bg_layout_item_share_whatsapp_constraintLayout).Do(v =>
            {
                v.SetCardBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            });
            articleBindingSet.Bind<TextView>(Resource.Id.share_group_name_layout_item_share_whatsapp_textView).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 15);
            });
            result.Add(Resource.Layout.item_share_whatsapp_constraint_layout, articleBindingSet);

            return result;
        }
    }
}
