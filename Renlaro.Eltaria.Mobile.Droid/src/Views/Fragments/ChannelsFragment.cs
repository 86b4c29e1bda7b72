/*
 * Shows the channels list inside the root activity's content frame, bound to ChannelsViewModel.
 * When the view is created, the channelsList recycler view gets a StaticBindableRecyclerAdapter.
 * That adapter receives a dictionary that maps each item layout (pictured, colored and show-more)
 * to the styling actions for that layout's views. On every start, the view model is re-initialized
 * if the app's current company differs from its own, and then the root activity's menu is rebuilt
 * with the edit button shown. Choosing that menu item runs the view model's edit command. The
 * title, back arrow and menu all go through casts to RootActivity, so the fragment must be hosted
 * by one.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.SwipeRefreshLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Google.Android.Material.AppBar;
using Google.Android.Material.BottomAppBar;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.EmbeddedResources;
using Message = Eltaria.Mobile.EmbeddedResources.Message;
using MenuStrings = Eltaria.Mobile.EmbeddedResources.MenuStrings;
using Eltaria.Mobile.Core.ViewModels.Base;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using System.Collections.Generic;
using Xamarin.Essentials;
using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772006,
	 											2130771969,
		2130771968,
		2130772009)]
    public class ChannelsFragment : OldFragmentBase<ChannelsViewModel>
	{
		/// <summary>
		/// Holds the view built by the base class, as it was returned from OnCreateView.
		/// </summary>
		View _view;
        protected override int FragmentId => Resource.Layout.fragment_channels;
        /// <summary>
        /// The menu entry key "MenuEntryHome" is turned into a view id, so this screen marks that
        /// entry as selected.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();
        protected override bool ShouldLockDrawerMenu => true;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			// The base class builds the view from FragmentId; it is stored and returned unchanged
			// after the view is logged.
			_view = base.OnCreateView(inflater, container, savedInstanceState);
			AppLogger.Instance.TrackView(this);
			return _view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
			base.OnViewCreated(view, savedInstanceState);
			// A null view means nothing was built, so InitLayout is skipped; it looks up
			// channelsList on View and would have nothing to search.
			if (view == null)
				return;

			InitLayout();
		}

        /// <summary>
        /// The MenuEntryChannels string is used with its first letter upper-cased; the cast throws
        /// InvalidCastException if the host is not a RootActivity.
        /// </summary>
        protected override void SetSupportActionBarTitle() => ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryChannels.ToFirstLetterUpperCase());

		protected override void SetSupportActionLeftButton() => ((RootActivity)Activity).SetBackArrow();

        public override void OnResume()
        {
            base.OnResume();
        }

        public override async void OnStart()
        {
            base.OnStart();
			// Reload happens only when both companies are set and their Ids differ. For example,
			// app company Id 5 and view model company Id 3 trigger Initialize, while a null on
			// either side keeps the current data.
			if (EltariaApp.Instance.CurrentCompany != null && ViewModel.CurrentCompany != null && EltariaApp.Instance.CurrentCompany.Id != ViewModel.CurrentCompany.Id)
				await ViewModel.Initialize();

			// The menu is rebuilt on every start, and only after any awaited Initialize has
			// finished.
			var builder = new EltariaActionBarBuilder();
			builder.ShowEditMyEltariaButton(true);
			var actionBarInfo = builder.Build();
			((RootActivity)Activity).FormatEltariaMenu(actionBarInfo);
		}

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
			// Only the edit item triggers the command, passing false; true is returned for every
			// item, so each selection is reported as handled.
			if (item.ItemId == Resource.Id.menuItem_EditMyEltaria)
				ViewModel.EditMyEltariaCommand.Execute(false);

			return true;
        }

		private void InitLayout()
		{
            // The as-cast gives the adapter null if the binding context is not an
            // IMvxAndroidBindingContext.
            View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.channelsList).Adapter =
                                new StaticBindableRecyclerAdapter((BindingContext as IMvxAndroidBindingContext), GetStaticSettingsBindingSet());
        }

        private IDictionary<int, StaticBindingSet> GetStaticSettingsBindingSet()
        {
            // Keys are item layout resource ids, and Dictionary.Add throws on a duplicate key, so
            // each layout can be registered only once.
            var staticSettingsBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
			AddStaticPicturedBindingSet(staticSettingsBindingSetDictionary);
			AddStaticColoredBindingSet(staticSettingsBindingSetDictionary);
			AddStaticShowMoreBindingSet(staticSettingsBindingSetDictionary);
			return staticSettingsBindingSetDictionary;
        }

        private void AddStaticPicturedBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var navigationStaticBindingSet = new StaticBindingSet();
            // The name text in pictured items gets the theme font, normal style, at 13f.
            navigationStaticBindingSet.Bind<TextView>(Resource.Id.model_picture_name)
                                                            .Do(textView =>
                                                            {
                                                                ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 13f);
                                                            });
            staticBindingSetDictionary.Add(Resource.Layout.model_picture, navigationStaticBindingSet);
        }

        private void AddStaticColoredBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var navigationStaticBindingSet = new StaticBindingSet();
            // Colored items get the same 13f normal text styling as pictured items, applied to
            // their own name view.
            navigationStaticBindingSet.Bind<TextView>(Resource.Id.model_colored_name)
                                                            .Do(textView =>
                                                            {
                                                                ThemeHelper.FormatViewText(textView, Android.Graphics.TypefaceStyle.Normal, 13f);
                                                            });
            staticBindingSetDictionary.Add(Resource.Layout.model_colored, navigationStaticBindingSet);
        }

        private void AddStaticShowMoreBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var navigationStaticBindingSet = new StaticBindingSet();
            // The show-more label is colored with the theme's primary foreground color.
            navigationStaticBindingSet.Bind<TextView>(Resource.Id.textViewShowMore)
                                                            .Do(textView =>
                                                            {
                                                                textView.SetTextColor(ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor());
                                                            });

			// The separator in the show-more item is filled with the primary background color, so
			// it matches the theme instead of its layout color.
			navigationStaticBindingSet.Bind<View>(Resource.Id.horizontalGraySeparatorViewShowMore)
															.Do(v =>
															{
																v.SetBackgroundColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
															});

			staticBindingSetDictionary.Add(Resource.Layout.model_show_more, navigationStaticBindingSet);
        }


    }
}
