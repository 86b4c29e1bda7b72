/*
 * Shows the company pages chooser view model as a cancelable, full-width dialog whose list cells
 * are themed through a static binding map. OnCreateView inflates and binds the chooser layout on a
 * transparent window, and OnResume stretches the window to the parent's width. OnViewCreated
 * themes the container and attaches a StaticBindableRecyclerAdapter. That adapter's map, built by
 * GetStaticBindingSet, pairs each of two cell layouts with a formatter for its name text.
 */
using System;

#nullable enable

using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.DroidX.RecyclerView;
using Android.Widget;
using Android.Graphics;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.FacebookUserPagesChooserDialogFragment")]
    public class FacebookUserPagesChooserDialogFragment :
            MvxDialogFragment<CompanyPagesChooserViewModel>
    {
        /// <summary>
        /// The parameterless constructor lets Android recreate the fragment. The IntPtr overload is
        /// the one Xamarin.Android uses when it wraps an existing Java instance.
        /// </summary>
        public FacebookUserPagesChooserDialogFragment() { }
        protected FacebookUserPagesChooserDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_dialog_widget_chooser, null);
            // A transparent window background means only the layout's own background shows.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Width matches the parent and height wraps the content. Assigning Attributes back
            // applies the change.
            var layoutParams = this.Dialog.Window.Attributes;

            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;

            Dialog.Window.Attributes = layoutParams;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no view there is nothing to look up, so layout setup is skipped.
            if (view == null)
            {
                return;
            }

            this.InitLayout();
         
        }

        private void InitLayout()
        {
            this.View.FindViewById<LinearLayout>(Resource.Id.fragment_dialog_widget_chooser_layout).FormatDialog();
 
            var recycler = this.View.FindViewById<MvxRecyclerView>(Resource.Id.fragment_dialog_widget_chooser_recycler);
            // The recycler is used without a null check, so the chooser layout must contain it.
            recycler.Adapter = new StaticBindableRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, this.GetStaticBindingSet());
        }

        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            // Adds two entries keyed by different cell layouts. Add would throw if both used the
            // same key, so each layout maps to exactly one binding set.
            var bindingDictionary = new Dictionary<int, StaticBindingSet>();
            AddDefault(bindingDictionary);
            AddPage(bindingDictionary);
            return bindingDictionary;
        }

        /// <summary>
        /// Gives the name TextView in the Facebook page cell layout normal-weight dialog text
        /// styling.
        /// </summary>
        private void AddDefault(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<TextView>(Resource.Id.cell_item_facebook_page_chooser_name).Do(textView =>
            {
                textView.FormatDialogText(TypefaceStyle.Normal);
            });
            staticBindingSetDictionary.Add(Resource.Layout.cell_item_facebook_page_chooser, bindingSet);
        }

        /// <summary>
        /// Does the same for the company page cell layout, whose name TextView has its own id.
        /// </summary>
        private void AddPage(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<TextView>(Resource.Id.cell_item_company_page_chooser_name).Do(textView =>
            {
                textView.FormatDialogText(TypefaceStyle.Normal);
            });
            staticBindingSetDictionary.Add(Resource.Layout.cell_item_company_page_chooser, bindingSet);
        }
    }
}
