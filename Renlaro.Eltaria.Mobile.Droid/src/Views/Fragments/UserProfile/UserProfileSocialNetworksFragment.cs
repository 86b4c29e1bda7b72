/*
 * Shows the social networks tab of the profile screen. It inflates a bound layout, styles the
 * labels from the theme, and attaches a StaticBindableRecyclerAdapter to the connections list and
 * to the consent and no-consent lists when those exist. Each adapter gets a dictionary that maps
 * an item layout to the styling applied to the rows it inflates. As a pager tab, it tracks
 * IsSelected from the parent's OnSelected and OnDeselected calls. While selected, it makes itself
 * RootActivity's current fragment and sets an action bar with the save button hidden.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserProfile;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using System.Collections.Generic;
using global::Eltaria.Mobile.Common.Services;
using global::Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile
{
    [MvxFragmentPresentation
       (
           typeof(RootViewModel),
           Resource.Id.content_frame,
           true
       )]
    public class UserProfileSocialNetworksFragment : MvxFragment<UserProfileSocialNetworksViewModel>,
                                                    IViewPagerFragment, IBackPressedAwareFragment
    {
        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is dropped; the returned view comes from BindingInflate, which binds
            // the layout to this fragment's view model, and the null root means no parent is used
            // for layout parameters.
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            return this.BindingInflate(Resource.Layout.FragmentUserProfileSocialNetworks, null);
        }

        /// <summary>
        /// Each of these properties calls FindViewById on View on every access, so they only work
        /// after OnCreateView has returned a view.
        /// </summary>
        Android.Widget.TextView NameTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.UserProfileMyNetworksNameView);
        Android.Widget.TextView NameDescriptionTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.UserProfileMyNetworksNameDescriptionText);
        Android.Widget.TextView MailTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.UserProfileMyNetworksMailView);
        Android.Widget.TextView MailDescriptionTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.UserProfileMyNetworksMailDescriptionText);
        Android.Widget.TextView PhoneTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.UserProfileMyNetworksPhoneView);
        Android.Widget.TextView PhoneDescriptionTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.UserProfileMyNetworksPhoneDescriptionText);
        Android.Widget.TextView ConnectionsTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.UserProfileMyNetworksConnectionsView);
        MvxRecyclerView ConnectionsRecyclerView => View.FindViewById<MvxRecyclerView>(Resource.Id.UserProfileMyNetworksSocialNetworksRecyclerView);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view != null)
            {
                InitLayout();
            }
        }

        private void InitLayout()
        {
            // The mail pair uses the 17pt title style; the name, phone and connections labels use
            // 15pt text, with bold values and normal descriptions.
            ThemeHelper.FormatViewTitle(MailDescriptionTextView, 17f);
            ThemeHelper.FormatViewTitle(MailTextView, 17f);

            ThemeHelper.FormatViewText(NameTextView, TypefaceStyle.Bold, 15f);
            ThemeHelper.FormatViewText(NameDescriptionTextView, TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(PhoneTextView, TypefaceStyle.Bold, 15f);
            ThemeHelper.FormatViewText(PhoneDescriptionTextView, TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(ConnectionsTextView, TypefaceStyle.Normal, 15f);

            // Rows inflated from a layout that is a key in the dictionary get that key's
            // formatting when they are bound.
            ConnectionsRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());

            // For consents section
            var consentItemsRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.UserProfileMyNetworksConsentListView);
            // The consent lists may be absent from the layout; when FindViewById finds nothing, no
            // adapter is attached.
            if (consentItemsRecyclerView != null)
                consentItemsRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetConsentItemsBindingSet());

            var noConsentItemsRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.UserProfileMyNetworksNoConsentListView);
            if (noConsentItemsRecyclerView != null)
                noConsentItemsRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetNoConsentItemsBindingSet());

            var buttonCardView = View.FindViewById<RelativeLayout>(Resource.Id.UserProfileMyNetworksButtonContainer);
            buttonCardView.SetBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Only rows from ItemSocialNetworksItemView are styled: the name is set to normal 13pt,
        /// and the date is formatted by FormatViewTextDateTime.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            var socialNetworkItemBindingSet = new StaticBindingSet();
            socialNetworkItemBindingSet.Bind<TextView>(Resource.Id.SocialNetworksItemNameView)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13f));
            socialNetworkItemBindingSet.Bind<TextView>(Resource.Id.SocialNetworksItemDateView)
                .Do(textView => ThemeHelper.FormatViewTextDateTime(textView));

            result.Add(Resource.Layout.ItemSocialNetworksItemView, socialNetworkItemBindingSet);
            return result;
        }

        /// <summary>
        /// Consent rows get 15pt dialog text for the title and a themed switch.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetConsentItemsBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            var consentItemList = new StaticBindingSet();
            consentItemList.Bind<TextView>(Resource.Id.txtConsentTitle)
                .Do(textView => ThemeHelper.FormatDialogText(textView, TypefaceStyle.Normal, 15f));
            consentItemList.Bind<Switch>(Resource.Id.switchItem).Do(switchView => ThemeHelper.FormatSwitch(switchView));

            result.Add(Resource.Layout.ConsentItem, consentItemList);
            return result;
        }

        /// <summary>
        /// No-consent rows only get 15pt dialog text for their content label.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetNoConsentItemsBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            var noConsentItem = new StaticBindingSet();
            noConsentItem.Bind<TextView>(Resource.Id.txtContent)
                .Do(textView => ThemeHelper.FormatDialogText(textView, TypefaceStyle.Normal, 15f));

            result.Add(Resource.Layout.NoConsentItem, noConsentItem);
            return result;
        }

        #region IViewPagerFragment implementation

        /// <summary>
        /// Written only by OnSelected and OnDeselected; OnStart reads it to put the action bar back
        /// when the fragment restarts.
        /// </summary>
        public bool IsSelected { get; set; }

        public void OnSelected()
        {
            // The flag is set before the Activity check, so a later OnStart can apply the bar even
            // if the fragment was detached when selected.
            IsSelected = true;
            if (Activity == null) return;

            EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                .ShowUserProfileSaveButton(value: false)
                .Build();

            ((RootActivity)Activity).CurrentFragment = this;
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }
        public override void OnStart()
        {
            base.OnStart();
            // The pager keeps neighbouring tabs alive, so only the selected tab may change the
            // action bar when it starts.
            if (Activity == null || !IsSelected) return;

            EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                .ShowUserProfileSaveButton(value: false)
                .Build();

            ((RootActivity)Activity).CurrentFragment = this;
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        public void OnDeselected()
        {
            IsSelected = false;
        }

        #endregion

        #region IBackPressedAwareFragment implementation

        public bool OnBackPressed()
        {
            // Returning false leaves the back press to the host.
            return false;
        }

        #endregion
    }
}
