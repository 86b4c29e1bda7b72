/*
 * Shows a cancelable dialog that previews a kudos before it is sent. The view is inflated through
 * MvvmCross binding, and once it exists InitLayout styles the texts, cards and buttons and fills
 * the header with the current user's display name. The badge list uses a static-binding adapter
 * whose per-item styling comes from GetStaticBindingSet. Cancel is wired to this fragment as a
 * click listener and dismisses the dialog.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.Core.Text;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Markdig;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Kudos
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    
	class KudosCreationPreviewFragment : MvxDialogFragment<KudosCreationPreviewViewModel>, View.IOnClickListener
	{
		 public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflates through MvvmCross so the layout's bindings attach to this fragment's view
            // model. The null root means the dialog supplies the container.
            return this.BindingInflate(Resource.Layout.fragment_kudos_creation_preview, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout reads the fragment's View, so it runs only after a view has actually been
            // created.
            if (view == null)
                return;

            AppLogger.Instance.TrackView(this);
            
            InitLayout();
        }

        void InitLayout()
        {
            var textViewHeader = View.FindViewById<TextView>(Resource.Id.txtHeaderMessage);
            textViewHeader.FormatViewText(TypefaceStyle.Normal, 15);
            // Fills the localised "from user" template with the signed-in user's display name, so
            // a current user profile must already be loaded.
            textViewHeader.Text = string.Format(global::Eltaria.Mobile.EmbeddedResources.Kudos.TxtKudoFromUserLabel,
                EltariaApp.Instance.CurrentUserProfile.User.DisplayName);
            
            var textViewSubHeader = View.FindViewById<TextView>(Resource.Id.txtSubHeaderMessage);
            textViewSubHeader.FormatViewText(TypefaceStyle.Normal, 15);
            
            var textViewMessage = View.FindViewById<TextView>(Resource.Id.tvKudosMessage);
            textViewMessage.FormatViewText(TypefaceStyle.Normal, 15);

            var textViewTitleMessage = View.FindViewById<TextView>(Resource.Id.tvTitleKudosMessage);
            textViewTitleMessage.FormatViewText(TypefaceStyle.Bold, 15);
            
            var cardTitleMessage = View.FindViewById<RelativeLayout>(Resource.Id.card_title_kudos_message);
            cardTitleMessage.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            
            var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.kudos_creation_list);
            
            // The adapter receives this fragment's binding context so its items bind to the same
            // view model, and it applies the static binding set to each item layout.
            recyclerView.Adapter = new StaticBindableRecyclerCenterGridLayoutAdapter(BindingContext as IMvxAndroidBindingContext, 2, GetStaticBindingSet());
            // Removing the item animator turns off RecyclerView's default change and move
            // animations for this list.
            recyclerView.SetItemAnimator(null);
          
            // Only the look of the OK button is set here, and no click listener is attached to it
            // in this class.
            var btnOk = View.FindViewById<Button>(Resource.Id.btnOk);
            btnOk.FormatButtonOk();

            var btnCancel = View.FindViewById<Button>(Resource.Id.btnCancel);
            btnCancel.FormatViewButtonAsTextView(TypefaceStyle.Normal, 15);
            btnCancel.SetOnClickListener(this);

        }
        
        /// <summary>
        /// Only the cancel button is registered with this listener, and clicks on any other view
        /// are ignored.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.btnCancel)
                Dismiss();
        }

        /// <summary>
        /// Maps an item layout resource id to a set of per-view actions. For the badge item layout,
        /// the card takes the theme's view background colour and the title gets normal 15-size text
        /// styling.
        /// </summary>
        System.Collections.Generic.IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary =
                new System.Collections.Generic.Dictionary<int, StaticBindingSet>();

            var section = new StaticBindingSet();

            section.Bind<CardView>(Resource.Id.badgesLayoutCardView)
                .Do(cardView => cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));
            
            
            section.Bind<TextView>(Resource.Id.title)
                .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 15));
            
            staticBindingSetDictionary.Add(Resource.Layout.item_badges_kundos_profile, section);
            
            return staticBindingSetDictionary;
        }
        
        
	}
}
