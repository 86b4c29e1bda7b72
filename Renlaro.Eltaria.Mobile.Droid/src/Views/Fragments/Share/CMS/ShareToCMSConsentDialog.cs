/*
 * Shows a full-width consent dialog for sharing to a CMS, bound to its view model through
 * MvvmCross binding inflation. The window background and close icon take their colours from the
 * theme service. Two recycler lists, one for consent items and one for no-consent items, each get
 * a static binding set that formats the item views. The root activity's bottom-navigation
 * visibility is captured in OnCreateView and written back in OnDismiss, so changes made while the
 * dialog is open are undone on close. The close icon simply dismisses the dialog.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Graphics.Drawable;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.DroidX.RecyclerView;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Core.Services.Theme;
using System;
using Renlaro.Eltaria.Mobile.Droid.Resources;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.CMS
{
    public class ShareToCMSConsentDialog : MvxDialogFragment<ShareToCMSConsentViewModel>
    {
        public ShareToCMSConsentDialog() { }

        /// <summary>
        /// JNI constructor through which the Xamarin runtime wraps an existing Java instance of
        /// this fragment.
        /// </summary>
        protected ShareToCMSConsentDialog(IntPtr jniHandle, JniHandleOwnership transfer) : base(jniHandle, transfer)
        {
        }

        /// <summary>
        /// Holds the bottom-navigation visibility from when the view was created; it is restored on
        /// dismiss.
        /// </summary>
        bool _shouldShowBottomNav;

        public override void OnResume()
        {
            base.OnResume();

            // Read-modify-write: the size only changes when the modified attributes are assigned
            // back to the window.
            var attributes = Dialog.Window.Attributes;
            attributes.Width = ViewGroup.LayoutParams.MatchParent;
            attributes.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = attributes;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated with no parent; MvvmCross binding inflation binds the layout's declared
            // bindings to this dialog's view model.
            var view = this.BindingInflate(Resource.Layout.dialog_sharetocms_consent, null);
            Dialog.Window.DecorView.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            // The hosting activity must be a RootActivity, otherwise this cast yields null and the
            // access throws.
            _shouldShowBottomNav = (Activity as RootActivity).ViewModel.IsBottomNavigationVisible;

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Nothing to set up when no view was created.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            View.FindViewById<TextView>(Resource.Id.dialogTitle).FormatDialogTitle();
            View.FindViewById<TextView>(Resource.Id.dialogButtonOk).FormatDialogButtonOk();
            View.FindViewById<TextView>(Resource.Id.dialogAccountChoice).FormatDialogText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.dialogDoNotAccountChoice).FormatDialogText(TypefaceStyle.Normal, 15);

            var consentRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.consentReciclerView);
            // Each list is set up only if its layout contains it, so a layout without it is
            // tolerated.
            if (consentRecyclerView != null)
            {
                // The binding set dictionary is keyed by item layout id and is passed with the
                // dialog's binding context.
                consentRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetConsentItemsBindingSet());
            }

            var noConsentRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.noConsentReciclerView);
            if (noConsentRecyclerView != null)
            {
                noConsentRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetNoConsentItemsBindingSet());
            }

            View.FindViewById<ImageView>(Resource.Id.xIconClose).Click += ShareToCMSConsentDialog_Click;
            // Mutate gives this drawable its own state, so the tint does not carry over to other
            // uses of ic_close.
            Drawable closeDrawable = DrawableCompat.Wrap(this.Context.GetDrawable(Resource.Drawable.ic_close)).Mutate();
            DrawableCompat.SetTint(closeDrawable, ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            View.FindViewById<ImageView>(Resource.Id.xIconClose).SetImageDrawable(closeDrawable);
        }

        private void ShareToCMSConsentDialog_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);

            (Activity as RootActivity).ViewModel.IsBottomNavigationVisible = _shouldShowBottomNav;
        }

        /// <summary>
        /// Builds a one-entry map for the consent item layout that sets the name text to normal 15
        /// and formats the switch with the shared switch style.
        /// </summary>
        IDictionary<int, StaticBindingSet> GetConsentItemsBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSets = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet consentItemsBindingSet = new StaticBindingSet();

            consentItemsBindingSet.Bind<TextView>(Resource.Id.dialogName)
                .Do((textView) =>
                {
                    textView.FormatDialogText(TypefaceStyle.Normal, 15f);
                });

            consentItemsBindingSet.Bind<Switch>(Resource.Id.dialogSwitch)
                .Do((switchView) =>
                {
                    switchView.FormatSwitch();
                });

            staticBindingSets.Add(Resource.Layout.item_sharetocms_consent, consentItemsBindingSet);

            return staticBindingSets;
        }

        /// <summary>
        /// Builds a one-entry map for the no-consent item layout that formats its single text view
        /// as normal 15.
        /// </summary>
        IDictionary<int, StaticBindingSet> GetNoConsentItemsBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSets = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet noConsentItemsBindingSet = new StaticBindingSet();

            noConsentItemsBindingSet.Bind<TextView>(2131232091)
                .Do((textView) =>
                {
                    textView.FormatDialogText(TypefaceStyle.Normal, 15f);
                });

            staticBindingSets.Add(Resource.Layout.item_sharetocms_no_consent, noConsentItemsBindingSet);

            return staticBindingSets;
        }
    }
}
