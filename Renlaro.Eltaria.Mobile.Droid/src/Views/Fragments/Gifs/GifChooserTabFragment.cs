/*
 * Shows a searchable three-column grid of GIFs from ChatGiphyViewModel and lets the user pick one.
 * OnViewCreated builds the list and adapter, subscribes the adapter to the view model's Gifs
 * collection, and applies theme colours to the search view. Text changes of three or more
 * characters, submits and the close button all run SearchForGifCommand. A tapped cell's position
 * is checked and mapped back to an item for SetSelectedGifCommand. OnDestroyView undoes the
 * subscriptions and releases the list and search view.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.DataObject.Gif;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.EmbeddedResources;
using System.Collections.Specialized;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.gifs.ChatReactionsDetailTabFragment")]
    public class GifChooserTabFragment : MvxFragment<ChatGiphyViewModel>, IGifChooserClickListener
    {
        private RecyclerView _list;
        private SearchView _searchView;
        private ImageView _searchCloseButton;
        private GridLayoutManager _layoutManager;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // Inflated with no parent, so the layout is not attached here.
            return this.BindingInflate(Resource.Layout.fragment_chat_gif, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Runs in OnViewCreated because InitAdapter looks up the list through the View
            // property, which is set once OnCreateView has returned.
            InitAdapter();

            // SEARCH VIEW
            _searchView = view.FindViewById<SearchView>(Resource.Id.search_view);
            // Looked up before ColorizeSearchView because that method tints this button.
            _searchCloseButton = _searchView.FindViewById<ImageView>(Resource.Id.search_close_btn);
            ColorizeSearchView();
            _searchView.SetIconifiedByDefault(false);
            _searchView.QueryHint = ChatStrings.TxtSearchGifHint;
            _searchView.QueryTextSubmit += SearchGif;
            _searchView.QueryTextChange += SearchTextChange;
            _searchCloseButton.Click += CloseSearchClicked;
            // END SEARCH VIEW

            var loader = view.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            loader.IndeterminateDrawable.SetTint(ThemeService.Instance.ProgressBarColor.ToAndroidColor());

            TextView txtPoweredByGiphy = view.FindViewById<TextView>(Resource.Id.txt_powered_by_giphy);
            txtPoweredByGiphy.FormatViewText(TypefaceStyle.Normal, 15);

            var imgPowered = view.FindViewById<ImageView>(Resource.Id.img_powered);
            Glide.With(imgPowered).Load(Resource.Drawable.giphy_logo).Into(imgPowered);
        }

        private void SearchTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Searches start at three characters. "ca" does nothing and "cat" runs a search, and
            // deleting back below three does not search again.
            if (e.NewText?.Length >= 3)
            {
                ViewModel.SearchForGifCommand.Execute(e.NewText);
            }
        }

        private void CloseSearchClicked(object sender, System.EventArgs e)
        {
            _searchView.ClearFocus();
            // A search with no text is only run when the box had text, so tapping close on an
            // empty box only clears focus.
            if (_searchView.Query != string.Empty)
            {
                _searchView.SetQuery(string.Empty, false);
                ViewModel.SearchForGifCommand.Execute(string.Empty);
            }
        }

        private void SearchGif(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            _searchView.ClearFocus();
            ViewModel.SearchForGifCommand.Execute(e.Query);

        }

        private void ColorizeSearchView()
        {
            var theme = ThemeService.Instance;

            ImageView searchButton = _searchView.FindViewById<ImageView>(Resource.Id.search_mag_icon);
            searchButton?.SetColorFilter(theme.ViewsForegroundColor.ToAndroidColor(), PorterDuff.Mode.Multiply);

            _searchCloseButton?.SetColorFilter(theme.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.Multiply);

            ImageView searchClose = _searchView.FindViewById<ImageView>(Resource.Id.search_go_btn);
            searchClose?.SetColorFilter(theme.ViewsForegroundColor.ToAndroidColor(), PorterDuff.Mode.Multiply);

            EditText searchEdit = _searchView.FindViewById<EditText>(Resource.Id.search_src_text);

            searchEdit?.SetHintTextColor(theme.EditPlaceholderColor.ToAndroidColor());
            searchEdit?.SetTextColor(theme.ChatInputElementForegroundColor.ToAndroidColor());

            // A 40 px corner radius filled with the input background colour gives the search field
            // its rounded look.
            var drawable = new GradientDrawable();
            drawable.SetCornerRadius(40f);
            drawable.SetColor((int)theme.ChatInputElementBackgroundColor.ToAndroidColor());
            searchEdit?.SetBackgroundDrawable(drawable);
        }

        private void InitAdapter()
        {
            _list = View.FindViewById<RecyclerView>(Resource.Id.gif_list);
            GifChooserAdapter adapter = new GifChooserAdapter(ViewModel.Gifs, this, _list);

            // The span count of 3 is what the adapter reads to size each cell.
            _layoutManager = new GridLayoutManager(Context, 3, GridLayoutManager.Vertical, false);
            _list.SetLayoutManager(_layoutManager);
            // 2 dp on every side of each cell leaves 4 dp between neighbouring cells.
            _list.AddItemDecoration(new GifMediaGridInset((int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 2, Context.Resources.DisplayMetrics)));
            _list.SetAdapter(adapter);

            // Subscribed after SetAdapter, because the handler casts the list's current adapter.
            ViewModel.Gifs.CollectionChanged += GifsCollectionChanged;
        }

        private void GifsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ((GifChooserAdapter)_list.GetAdapter()).GifsCollectionChanged(sender, e);
        }

        public override void OnDestroyView()
        {
            _searchView.QueryTextSubmit -= SearchGif;
            // Unsubscribed before the adapter is removed, so a later change to the collection does
            // not reach a list that has been torn down.
            ViewModel.Gifs.CollectionChanged -= GifsCollectionChanged;
            ((GifChooserAdapter)_list.GetAdapter()).OnDestroyView();
            _list.SetAdapter(null);
            _list.Dispose();
            _list = null;

            _searchView.QueryTextSubmit -= SearchGif;
            _searchView.Dispose();
            _searchView = null;
            base.OnDestroyView();
        }

        public void OnGifClicked(int position)
        {
            // Rejects NoPosition (-1) and positions that are no longer valid after the collection
            // shrank.
            if (position < 0 || position >= ViewModel.Gifs.Count())
            {
                return;
            }
            GifItemSdo item = ViewModel.Gifs.ElementAt(position);
            ViewModel.SetSelectedGifCommand.Execute(item);
        }
    }
}
