/*
 * Shows a dialog for picking kudos recipients from a searchable user list. InitLayout sizes and
 * themes the layout, builds a KudosUserSelectionAdapter with OnClickUser as its click callback,
 * and binds the adapter's SelectedUsers to the view model's SelectedMembers and the list's
 * ItemsSource to Users. Typing in the SearchView runs the view model's search command once the
 * query has three or more characters or is empty. Each click flips a user's IsSelected flag and
 * adds or removes that user in SelectedMembers.
 */
using Android.Runtime;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Linq;
using AView = Android.Views.View;
using TextView = Android.Widget.TextView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Kudos
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.kudos.KudoUserSelectionFragment")]
    internal class KudosUserSelectionFragment : MvxDialogFragment<global::Eltaria.Mobile.Core.ViewModels.Kudos.KudosUserSelectionViewModel>
    {
        /// <summary>
        /// Set in InitLayout; the search view, list and adapter are usable only after the view has
        /// been created.
        /// </summary>
        private SearchView _searchView;
        private MvvmCross.DroidX.RecyclerView.MvxRecyclerView _usersList;
        private KudosUserSelectionAdapter _adapter;

        public override void OnViewCreated(AView view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            global::Eltaria.Mobile.Common.Services.AppLogger.Instance.TrackView(this);

            InitLayout();
        }

        public override AView OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_kudos_user_selection, null);
        }

        public override void OnStart()
        {
            base.OnStart();

            // The window wraps its content, and the layout's own size is set in InitLayout.
            Dialog.Window.SetLayout(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);
            // A transparent window lets the rounded background drawn on the layout itself show its
            // corners.
            Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
        }

        private void InitLayout()
        {
            AView layoutUserSelection = View.FindViewById<ConstraintLayout>(Resource.Id.kudosUserSelectionLayout);

            Android.Graphics.Point screenSize = new Android.Graphics.Point();
            ((Android.App.Activity)Activity).WindowManager.DefaultDisplay.GetSize(screenSize);
            // Pixels from GetSize less 50 on each axis; a 1080 x 2340 screen gives a 1030 x 2290
            // layout.
            layoutUserSelection.LayoutParameters.Width = screenSize.X - 50;
            layoutUserSelection.LayoutParameters.Height = screenSize.Y - 50;

            Android.Graphics.Drawables.GradientDrawable background = ContextCompat.GetDrawable(Context, Resource.Drawable.shape_radius_10dp) as Android.Graphics.Drawables.GradientDrawable;
            background.SetColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            layoutUserSelection.SetBackgroundDrawable(background);

            _usersList = View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.kudosUsersList);
            _adapter = new KudosUserSelectionAdapter(OnClickUser, BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetUserListStaticBindingSet());

            // The adapter follows SelectedMembers so it can reflect selection, and the list shows
            // the view model's Users; Apply starts both bindings.
            var bindingSet = this.CreateBindingSet<KudosUserSelectionFragment, global::Eltaria.Mobile.Core.ViewModels.Kudos.KudosUserSelectionViewModel>();
            bindingSet.Bind(_adapter).For(s => s.SelectedUsers).To(vm => vm.SelectedMembers);
            bindingSet.Bind(_usersList).For(v => v.ItemsSource).To(vm => vm.Users);
            bindingSet.Apply();

            _usersList.Adapter = _adapter;
            _usersList.SetItemAnimator(null);

            var divider = new DividerItemDecoration(_usersList.Context, DividerItemDecoration.Vertical);
            // The divider shape is recoloured with the theme's list separator colour before
            // DividerItemDecoration uses it.
            var dividerBackground = ContextCompat.GetDrawable(Context, Resource.Drawable.shape_divider) as Android.Graphics.Drawables.GradientDrawable;
            dividerBackground.SetColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            divider.Drawable = dividerBackground;
            _usersList.AddItemDecoration(divider);

            _searchView = View.FindViewById<SearchView>(Resource.Id.kudosSearchView);
            ColorizeSearchView();

            _searchView.QueryHint = MembersStrings.TxtSearchMemberPlaceholder;
            _searchView.QueryTextChange += Search_QueryTextChange;

            ThemeHelper.FormatButtonOk(View.FindViewById<Android.Widget.Button>(Resource.Id.kudosUserSelectionOkButton));
            ThemeHelper.FormatDialogButtonCancel(View.FindViewById<TextView>(Resource.Id.kudosUserSelectionCancelButton));

            // Unlike the creation dialog, the handler is added here without being removed first.
            View.FindViewById<TextView>(Resource.Id.kudosUserSelectionCancelButton).Click += OnCancelClick;
        }

        /// <summary>
        /// Tints the SearchView's AppCompat voice, close and magnifier icons with SrcIn, which
        /// keeps each icon's shape and replaces its colour.
        /// </summary>
        private void ColorizeSearchView()
        {
            _searchView.FindViewById<Android.Widget.ImageView>(AndroidX.AppCompat.Resource.Id.search_voice_btn).SetColorFilter(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
            _searchView.FindViewById<Android.Widget.ImageView>(AndroidX.AppCompat.Resource.Id.search_close_btn).SetColorFilter(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
            _searchView.FindViewById<Android.Widget.ImageView>(AndroidX.AppCompat.Resource.Id.search_mag_icon).SetColorFilter(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);

            var searchTextView = _searchView.FindViewById<Android.Widget.TextView>(AndroidX.AppCompat.Resource.Id.search_src_text);
            // The null-conditional calls leave the text styling out if the AppCompat text field is
            // not found.
            searchTextView?.SetHintTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
            searchTextView?.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChatInputElementForegroundColor.ToAndroidColor());

            var searchTextViewBackground = new Android.Graphics.Drawables.GradientDrawable();
            // A 40 px corner radius rounds the ends of the search field.
            searchTextViewBackground.SetCornerRadius(40f);
            searchTextViewBackground.SetColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChatInputElementBackgroundColor.ToAndroidColor());
            searchTextView?.SetBackgroundDrawable(searchTextViewBackground);
            }

        /// <summary>
        /// One- and two-character queries are ignored and keep the current results; "abc" searches,
        /// and clearing the text to "" runs a search with the empty query.
        /// </summary>
        private async void Search_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            if (e.NewText.Length >= 3 || e.NewText.Length == 0)
            {
                await ViewModel.SearchCommand.ExecuteAsync(e.NewText);
            }
        }

        /// <summary>
        /// The adapter calls this with the clicked row's user; the flag is flipped first and its
        /// new value decides whether to add or remove.
        /// </summary>
        private void OnClickUser(object sender, global::Eltaria.Mobile.Core.ViewModels.Kudos.KudosUserViewModel member)
        {
            member.IsSelected = !member.IsSelected;

            if (!member.IsSelected)
            {
                // Matches by Id rather than by reference, so an entry for the same user is found
                // even if it is a different object; only the first match is removed.
                var userToDelete = ViewModel.SelectedMembers.FirstOrDefault(u => u.Id == member.Id);

                if (userToDelete != null)
                {
                    ViewModel.SelectedMembers.Remove(userToDelete);
                }
            }
            else
            {
                // The clicked user object itself is added.
                ViewModel.SelectedMembers.Add(member);
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Closes the dialog without calling OnCancel.
            Dismiss();
        }

        /// <summary>
        /// Maps the selection row layout to actions that theme each row's checkbox and user name.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetUserListStaticBindingSet()
        {
            IDictionary<int, StaticBindingSet> result = new Dictionary<int, StaticBindingSet>();

            var firstLayoutBinding = new StaticBindingSet();

            firstLayoutBinding.Bind<Android.Widget.CheckBox>(Resource.Id.UserSelectionRowCheckBox)
                            .Do(v =>
                            {
                                ThemeHelper.FormatViewButtonCheckBox(v);
                            });
            firstLayoutBinding.Bind<TextView>(Resource.Id.UserSelectionRowUserName).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 15);
            });

            result.Add(Resource.Layout.row_kudos_user_selection_row, firstLayoutBinding);

            return result;
        }
    }
}
