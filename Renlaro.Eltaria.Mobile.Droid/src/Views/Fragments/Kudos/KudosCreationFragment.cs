/*
 * Shows a themed dialog for writing a kudos comment. It lists the chosen recipients in a
 * RecyclerView whose rows are styled through a static binding set keyed by row layout.
 * OnViewCreated applies the rounded dialog background and then calls InitLayout, which sizes,
 * themes and wires the views. When the dialog closes, OnDestroyView and OnCancel each check the
 * top back-stack entry and turn the root activity's bottom navigation back on if that entry is a
 * HomeFragment.
 */
using Android.Runtime;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Common;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Kudos
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.kudos.KudoCreationFragment")]
    internal class KudosCreationFragment : MvxDialogFragment<global::Eltaria.Mobile.Core.ViewModels.Kudos.KudosCreationViewModel>
    {
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The MvvmCross binding inflater attaches the layout's bindings to this fragment's
            // view model; a null parent leaves sizing to the dialog window.
            return this.BindingInflate(Resource.Layout.fragment_kudos_creation, null);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Looks at the fragment under this dialog: only a HomeFragment on top of the back
            // stack gets the bottom navigation made visible again.
            if (Activity is RootActivity activity && activity.ViewModel != null)
            {
                int fragCount = activity.SupportFragmentManager.BackStackEntryCount;

                // With an empty back stack, GetBackStackEntryAt(fragCount - 1) would ask for index
                // -1, so it returns first.
                if (fragCount <= 0)
                {
                    return;
                }

                // The top entry is the last index; with 3 entries that is index 2. Its name is
                // used as the fragment tag for the lookup.
                var tag = activity.SupportFragmentManager.GetBackStackEntryAt(fragCount - 1).Name;
                var frag = activity.SupportFragmentManager.FindFragmentByTag(tag);

                if (frag is HomeFragment fragment)
                {
                    activity.ViewModel.IsBottomNavigationVisible = true;
                }
            }
        }

        public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            global::Eltaria.Mobile.Common.Services.AppLogger.Instance.TrackView(this);


            // The rounded shape drawable is recoloured with the theme background and used as the
            // whole dialog window's background.
            var background = AndroidX.Core.Content.ContextCompat.GetDrawable(Context, Resource.Drawable.shape_radius_10dp) as Android.Graphics.Drawables.GradientDrawable;
            background.SetColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            Dialog.Window.SetBackgroundDrawable(background);

            InitLayout();
        }

        private void InitLayout()
        {
            var background = View.FindViewById<ScrollView>(Resource.Id.kudosCommentLayout);
            Android.Graphics.Point size = new Android.Graphics.Point();
            ((Android.App.Activity)Activity).WindowManager.DefaultDisplay.GetSize(size);
            // GetSize reports pixels, so the comment area is 50 px narrower than the screen; a
            // 1080 px wide display gives 1030.
            background.LayoutParameters.Width = size.X - 50;

            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.kudosCommentTitle), 17);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.kudosCommentNotSelectedUsersWarning), Android.Graphics.TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(View.FindViewById<EditText>(Resource.Id.kudosCommentEdit));

            View.FindViewById<EditText>(Resource.Id.kudosCommentEdit).Hint = global::Eltaria.Mobile.EmbeddedResources.Kudos.TxtAddCommentLabel;

            ThemeHelper.FormatTextViewAsButton(View.FindViewById<TextView>(Resource.Id.kudosCommentHideUserNameButton), global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor());
            ThemeHelper.FormatViewCheckBox(View.FindViewById<CheckBox>(Resource.Id.kudosCommentHideUserNameCheck));

            var recyclerView = View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.kudosRecipientsList);
            // The adapter gets this fragment's binding context so rows bind to the view model,
            // plus the per-layout styling from GetStaticBindingSet.
            recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetStaticBindingSet());
            // A null item animator turns off the default RecyclerView add, remove and change
            // animations.
            recyclerView.SetItemAnimator(null);
            recyclerView.AddItemDecoration(new ItemDecorator(10));

            ThemeHelper.FormatButtonOk(View.FindViewById<Android.Widget.Button>(Resource.Id.kudosCommentOkButton));
            ThemeHelper.FormatDialogButtonCancel(View.FindViewById<TextView>(Resource.Id.kudosCommentCancelButton));


            // Removing before adding keeps the handler from being attached twice to the same
            // button if this runs again.
            View.FindViewById<TextView>(Resource.Id.kudosCommentCancelButton).Click -= OnCancelClick;
            View.FindViewById<TextView>(Resource.Id.kudosCommentCancelButton).Click += OnCancelClick;
        }

        /// <summary>
        /// Dismiss by itself does not raise OnCancel, so OnCancel is called explicitly to run the
        /// bottom-navigation check and handler removal.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            Dismiss();
            OnCancel(Dialog);
        }

        public override void OnCancel(Android.Content.IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            // Same back-stack check as OnDestroyView; an empty back stack returns here, before the
            // handler removal at the end.
            if (Activity is RootActivity activity && activity.ViewModel != null)
            {
                int fragCount = activity.SupportFragmentManager.BackStackEntryCount;

                if (fragCount <= 0)
                {
                    return;
                }

                var tag = activity.SupportFragmentManager.GetBackStackEntryAt(fragCount - 1).Name;
                var frag = activity.SupportFragmentManager.FindFragmentByTag(tag);

                if (frag is HomeFragment fragment)
                {
                    activity.ViewModel.IsBottomNavigationVisible = true;
                }
            }

            View.FindViewById<TextView>(Resource.Id.kudosCommentCancelButton).Click -= OnCancelClick;
        }

        /// <summary>
        /// Maps the recipient row layout id to the actions that theme its card, name text and
        /// remove icon as rows are created.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();

            var firstLayoutBinding = new StaticBindingSet();

            firstLayoutBinding.Bind<CardView>(Resource.Id.kudosRecipientCardView)
                            .Do(cardView =>
                            {
                cardView.SetCardBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                            });

            firstLayoutBinding.Bind<Android.Widget.TextView>(Resource.Id.kudosUserName)
                            .Do(textView =>
                            {
                                Droid.Helpers.ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 15);
                            });

            firstLayoutBinding.Bind<Android.Widget.ImageView>(Resource.Id.kudosRecipientRemoveAction).Do(imageView =>
            {
                // Mutate gives this drawable its own state, so the tint does not change other
                // views that use the same ic_close resource.
                var drawable = DrawableCompat.Wrap(Context.GetDrawable(Resource.Drawable.ic_close));
                var unwrappedDrawable = drawable.Mutate();
                DrawableCompat.SetTint(unwrappedDrawable, global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor());
                imageView.SetImageDrawable(unwrappedDrawable);
            });

            result.Add(Resource.Layout.row_kudos_comment_recipient, firstLayoutBinding);

            return result;
        }
    }
}
