/*
 * Shows a user's comments in the root view model's frame container, without adding it to the back
 * stack. The layout is inflated with bindings. InitLayout then gives the recycler a
 * StaticBindableRecyclerAdapter and styles the empty-state text. The adapter's styling set is
 * keyed by item_comments_user_detail and holds five actions: card background, event text, body
 * text, date text and separator color.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.frame_container, addToBackStack: false)]
    public class UserDetailCommentsFragment : MvxFragment<UserDetailCommentsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_user_details_comments, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // InitLayout reads View, so it runs only once a view exists.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerClear).Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            // Styles the text for the empty-state case, in italic at 15.
            View.FindViewById<TextView>(Resource.Id.textNoComment).FormatViewText(TypefaceStyle.Italic, 15f);
        }

        /// <summary>
        /// The set has one entry, keyed by the comment item layout id. The set is built anew on
        /// every InitLayout call.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var bindings = new Dictionary<int, StaticBindingSet>();

            var bindSetHeading = new StaticBindingSet();
            // The theme color is read inside the action, so it reflects the theme at the time the
            // action runs, not the time the set was built.
            bindSetHeading.Bind<CardView>(Resource.Id.cardView).Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });
            // The event line is set at 13, smaller than the body text at 15, so it reads as
            // secondary.
            bindSetHeading.Bind<TextView>(Resource.Id.commentEvent).Do(textView =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 13f);
            });
            bindSetHeading.Bind<TextView>(Resource.Id.commentBody).Do(textView =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 15f);
            });
            // The date field uses the date-time formatter rather than a style and size.
            bindSetHeading.Bind<TextView>(Resource.Id.textViewCommentData).Do(textView =>
            {
                textView.FormatViewTextDateTime();
            });
            bindSetHeading.Bind<View>(Resource.Id.separator).Do(view =>
            {
                // The separator uses the theme's list separator color, read when the action runs.
                view.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            });
            bindings.Add(Resource.Layout.item_comments_user_detail, bindSetHeading);

            return bindings;
        }
    }
}
