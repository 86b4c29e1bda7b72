/*
 * Shows a full-width dialog for picking categories from a list bound to SelectCategoriesViewModel.
 * OnCreateView inflates the bound layout into _view and clears the window background.
 * OnViewCreated calls InitLayout once a view exists. InitLayout themes the container, title and
 * buttons, then gives the recycler view an adapter built from the fragment's binding context and
 * the per-layout actions from GetStaticBindingSet.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using MvvmCross.Binding.Attributes;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;

using Renlaro.Eltaria.Mobile.Droid.Extension;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Ugc;

using Android.Graphics.Drawables;

using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.SelectCategoriesFragment")]
    public class SelectCategoriesFragment : MvxDialogFragment<SelectCategoriesViewModel>
    {
        private View _view;

        public SelectCategoriesFragment()
        {
        }

        protected SelectCategoriesFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            _view = this.BindingInflate(Resource.Layout.fragment_selectcategories, null);

            // A transparent window background lets the themed dialog container define the visible
            // shape.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Customize dialog
            var window = Dialog.Window.Attributes;
            window.Width = ViewGroup.LayoutParams.MatchParent;
            window.Height = ViewGroup.LayoutParams.WrapContent;
            // Writing the attributes back applies full width and content height to the dialog
            // window each time it resumes.
            Dialog.Window.Attributes = window;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            // Skipped when there is no view, since every lookup in InitLayout needs one.
            InitLayout();
        }

        private void InitLayout()
        {
            ThemeHelper.FormatDialog(View.FindViewById<ConstraintLayout>(Resource.Id.select_categories_container));
            ThemeHelper.FormatDialogTitle(_view.FindViewById<TextView>(Resource.Id.title));
            ThemeHelper.FormatDialogButtonCancel(_view.FindViewById<TextView>(Resource.Id.cancel_button));
            ThemeHelper.FormatDialogButtonOk(_view.FindViewById<TextView>(Resource.Id.ok_button));

            // BindingContext is cast with as, so if it is not an IMvxAndroidBindingContext the
            // adapter receives null instead.
            View.FindViewById<MvxRecyclerView>(Resource.Id.selectable_items_list).Adapter
            = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        /// <summary>
        /// Keys are item layout resource ids and values are the view actions registered for that
        /// layout; only the selectable element layout has an entry, holding one action that themes
        /// its checkbox.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            var staticbindingSet = new StaticBindingSet();

            // Bind targets the CheckBox with id checkbox inside the item layout, and Do registers
            // the theming call for that view.
            staticbindingSet.Bind<CheckBox>(Resource.Id.checkbox)
                          .Do(v =>
                          {
                              ThemeHelper.FormatDialogCheckBox(v);
                          });
            result.Add(Resource.Layout.twitter_selectable_element, staticbindingSet);
            return result;
        }
    }
}
