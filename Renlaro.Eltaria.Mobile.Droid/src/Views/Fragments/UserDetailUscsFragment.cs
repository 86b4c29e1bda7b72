/*
 * Lists a user's last published items in a recycler view. The adapter is built from a per-layout
 * set of styling actions, so each item view gets theme colours and text formats as it is bound.
 * InitLayout attaches that adapter after the bound layout exists, and it also styles the
 * empty-list message.
 */
using System.Collections.Generic;
using AndroidX.CardView.Widget;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.UserDetailUscsFragment")]
    public class UserDetailUscsFragment : MvvmCross.Platforms.Android.Views.Fragments.MvxFragment<UserDetailUscsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is ignored; the view returned is the one built by BindingInflate
            // against this fragment's binding context.
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.fragment_user_detail_uscs, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // When no view was inflated, InitLayout is skipped, because it looks up the recycler
            // and text view through View.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            // The adapter gets the binding context through an as cast, so a context of another
            // type passes null. The styling map from GetStaticBindingSet controls how each item
            // view is formatted.
            View.FindViewById<MvxRecyclerView>(Resource.Id.userLastUscsRecyclerView).Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            View.FindViewById<TextView>(Resource.Id.userUgcsListNoItemTextView).FormatViewText(TypefaceStyle.Italic, 15);
        }
        
        /// <summary>
        /// Maps item layout resource ids to the styling applied to views inside items of that
        /// layout; only the text_view_card_item_ugc layout is registered.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var source = new Dictionary<int, StaticBindingSet>();

            var column = new StaticBindingSet();
            // Each Bind/Do pair finds the view with that id in an item and runs the action on it,
            // so every card, title, date and separator takes theme colours and text formats.
            column.Bind<CardView>(Resource.Id.userLastUgcsCardView).Do(cardView => { cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()); });
            column.Bind<TextView>(Resource.Id.userLastUgcTitleTextView).Do(textView => { textView.FormatViewText(TypefaceStyle.Normal, 15); });
            column.Bind<TextView>(Resource.Id.userLastUgcCreationDateTextView).Do(textView => { textView.FormatViewTextDateTime(); });
            column.Bind<Android.Views.View>(Resource.Id.userLastUgcSeparatorView).Do(view => { view.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()); });
            
            // The key must match the item layout the recycler uses; items inflated from any other
            // layout get no styling from this map.
            source.Add(Resource.Layout.text_view_card_item_ugc, column);

            return source;
        }
    }
}
