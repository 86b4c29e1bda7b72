/*
 * Binds the change company layout to its view model. Two labels get their texts and styles, and a
 * recycler of item_change_company rows is filled from Companies. A row tap passes its item to
 * ChangeCompanyCommand, and the action bar title comes from TxtTitleLabel.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Companies;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Companies
{
    /// <summary>
    /// The change company screen, in the root content frame: the company the user is connected to,
    /// and the other companies they belong to; a tap on one switches to it.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.abc_grow_fade_in_from_bottom, Resource.Animation.abc_fade_out,
        Resource.Animation.abc_fade_in, Resource.Animation.abc_shrink_fade_out_from_bottom)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.companies.ChangeCompanyFragment")]
    public class ChangeCompanyFragment : FragmentBase<ChangeCompanyViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_change_company;

        /// <summary>
        /// The home key is written as a string; it is the same key the bottom bar builds its home
        /// item from.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var connected = view.FindViewById<TextView>(Resource.Id.txtTitle);
            var description = view.FindViewById<TextView>(Resource.Id.txtSubtitle);
            var companies = view.FindViewById<MvxRecyclerView>(Resource.Id.companies_rv);
            // The title and subtitle are styled in code before their texts are bound.
            ThemeHelper.FormatViewTitle(connected, 17);
            ThemeHelper.FormatViewText(description, Android.Graphics.TypefaceStyle.Normal, 15);
            companies.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
            companies.ItemTemplateId = Resource.Layout.item_change_company;

            var set = this.CreateBindingSet<ChangeCompanyFragment, ChangeCompanyViewModel>();
            set.Bind(connected).For("Text").To(vm => vm.TxtConnectedLabel);
            set.Bind(description).For("Text").To(vm => vm.TxtDescriptionLabel);
            // ItemsSource follows Companies through the binding, so a replaced or changed
            // collection updates the rows.
            set.Bind(companies).For(v => v.ItemsSource).To(vm => vm.Companies);
            set.Bind(companies).For(v => v.ItemClick).To(vm => vm.ChangeCompanyCommand);
            set.Apply();
        }

        /// <summary>
        /// With no view model the title is null.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel?.TxtTitleLabel);
        }
    }
}
