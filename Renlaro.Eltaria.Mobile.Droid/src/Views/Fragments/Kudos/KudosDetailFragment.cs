/*
 * Shows a themed dialog with the details of a kudos and the users who received it, laid out in a
 * two-column grid. OnCreateView records whether the root activity's bottom navigation was visible,
 * and OnCancel puts that value back. OnViewCreated calls InitLayout, which themes the texts, sets
 * the rounded window background and connects the grid's item clicks to List_OnItemClick. OnResume
 * makes the window wrap its content each time the dialog resumes.
 */
using Android.Runtime;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using System.Collections.Generic;
using System.Windows.Input;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Kudos
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.kudos.KudoDetailFragment")]
    internal class KudosDetailFragment : MvxDialogFragment<global::Eltaria.Mobile.Core.ViewModels.Kudos.KudosDetailViewModel>
    {
        /// <summary>
        /// Bottom-navigation visibility seen when the view was created; it stays false if the
        /// activity was not a RootActivity with a view model then.
        /// </summary>
        private bool _shouldShowBottomNav;
        /// <summary>
        /// Each read builds a new command; InitLayout reads it once and hands it to the grid
        /// adapter.
        /// </summary>
        public ICommand OnItemClick => new MvvmCross.Commands.MvxCommand<global::Eltaria.Mobile.Core.ViewModels.Kudos.KudosUserViewModel>(List_OnItemClick);

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.fragment_kudos_detail, null);

            if (Activity is RootActivity activity && activity.ViewModel != null)
            {
                // Recorded before any later change so that cancelling can restore the exact
                // earlier state, for example true stays true.
                _shouldShowBottomNav = activity.ViewModel.IsBottomNavigationVisible; 
            }

            return view;
        }

        public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            global::Eltaria.Mobile.Common.Services.AppLogger.Instance.TrackView(this);

            InitLayout();
        }

        public override void OnResume()
        {
            base.OnResume();

            var param = Dialog.Window.Attributes;
            // Both dimensions wrap content, so the dialog is only as large as the details layout.
            param.Width = Android.Views.ViewGroup.LayoutParams.WrapContent;
            param.Height = Android.Views.ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = param;
        }

        public override void OnCancel(Android.Content.IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            if (Activity is RootActivity activity && activity.ViewModel != null)
            {
                // Runs only on cancel (back press, touch outside); the item-click path calls
                // Dismiss and does not pass through here.
                activity.ViewModel.IsBottomNavigationVisible = _shouldShowBottomNav;
            }
        }

        private void InitLayout()
        {
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.kudosDetailTitle), Android.Graphics.TypefaceStyle.Normal, 13);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.kudosDetailComment), Android.Graphics.TypefaceStyle.Italic, 15);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.kudosDetailCreatedBy), Android.Graphics.TypefaceStyle.Bold, 15);

            var background = AndroidX.Core.Content.ContextCompat.GetDrawable(Context, Resource.Drawable.shape_radius_10dp) as Android.Graphics.Drawables.GradientDrawable;
            background.SetColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            Dialog.Window.SetBackgroundDrawable(background);

            var usersList = View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.kudosDetailUsersList);
            // spanCount 2 places the received users two per row; the adapter name indicates a grid
            // whose rows are centred.
            usersList.Adapter = new StaticBindableRecyclerCenterGridLayoutAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, spanCount: 2, GetStaticBindingSet());
            usersList.Adapter.ItemClick = OnItemClick;

            usersList.SetItemAnimator(null);
        }

        private void List_OnItemClick(global::Eltaria.Mobile.Core.ViewModels.Kudos.KudosUserViewModel user)
        {
            // The user's Id is passed to the view model's command, and then the dialog closes.
            ViewModel.ShowUserDetailCommand.Execute(user.Id);
            Dismiss();
        }

        /// <summary>
        /// Maps the received-user row layout to actions that theme each card and name label.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();

            var firstLayoutBinding = new StaticBindingSet();

            firstLayoutBinding.Bind<Google.Android.Material.Card.MaterialCardView>(Resource.Id.kudosReceivedUserCard)
                            .Do(cardView =>
                            {
                                cardView.SetCardBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                               
                                // A 1 px stroke in the lighter background colour outlines each
                                // card against the dialog background of the same base colour.
                                cardView.StrokeWidth = 1;
                                cardView.StrokeColor = global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewBackgroundColorLight.ToAndroidColor();
                            });

            firstLayoutBinding.Bind<Android.Widget.TextView>(Resource.Id.kudosReceivedUserName)
                            .Do(textView =>
                            {
                                Droid.Helpers.ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 13);
                            });

            result.Add(Resource.Layout.row_kudos_received_user, firstLayoutBinding);

            return result;
        }
    }
}
