/*
 * Shows a dialog with a bound list whose rows use the recycle_row_google_wallet_item layout and
 * are styled from the current theme. OnCreateView inflates fragment_google_wallet with bindings
 * over a transparent window. OnViewCreated then styles the container and attaches a
 * StaticBindableRecyclerAdapter built from GetStaticBindingSet. OnResume stretches the window to
 * full width, with its height fitted to the content.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using AndroidX.ConstraintLayout.Widget;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.PostDetail
{
    /// <summary>
    /// Presented as a cancelable dialog, so the back key or a touch outside can dismiss it.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.postdetail.GeneralNotificationDetailFragment")]
    [Preserve(AllMembers = true)]
    public class AttachedFilesFragment : MvxDialogFragment<AttachedFilesViewModel>
    {
        public AttachedFilesFragment()
        {
        }

        protected AttachedFilesFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // Inflated with MvvmCross bindings and no parent; the window size is set later, in
            // OnResume.
            var view = this.BindingInflate(Resource.Layout.fragment_google_wallet, null);
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The params are assigned back after editing so the window takes the new width and
            // height.
            var param = Dialog.Window.Attributes;
            param.Width = Android.Views.ViewGroup.LayoutParams.MatchParent;
            param.Height = Android.Views.ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = param;
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A null view means nothing was inflated, so styling is skipped.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        void InitLayout()
        {
            ThemeHelper.FormatDialog(View.FindViewById<ConstraintLayout>(Resource.Id.MainLayout));

            // The binding context lets rows bind like the rest of the view, while the static
            // binding set adds theme styling per row layout.
            View.FindViewById<MvxRecyclerView>(Resource.Id.MyRecyclerView).Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            // Keyed by row layout resource id; only one layout gets an entry here.
            Dictionary<int, StaticBindingSet> customRenderers = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet staticUserItemBindingSet = new StaticBindingSet();

            // Each row's title gets dialog text styling with normal weight and size 15.
            staticUserItemBindingSet.Bind<Android.Widget.TextView>(Resource.Id.tvTitle).Do((textView) =>
            {
                ThemeHelper.FormatDialogText(textView, Android.Graphics.TypefaceStyle.Normal, 15f);
            });

            // The row separator takes the theme's list separator color.
            staticUserItemBindingSet.Bind<Android.Views.View>(Resource.Id.ViewSeparatorLine).Do((v) =>
            {
                v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            });

            customRenderers.Add(Resource.Layout.recycle_row_google_wallet_item, staticUserItemBindingSet);

            return customRenderers;
        }
    }
}
