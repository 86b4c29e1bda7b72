/*
 * Binds leaderboard users into a timeline where each row shows one user on either a left or a
 * right card, chosen by list position offset by PositionCount. GetView inflates the row layout
 * only when no recycled view is given and stores the twelve side children as keyed tags. On every
 * call it copies those children into instance fields that describe only the row being bound. It
 * then writes the rank badge, picks a side, fills names and points, loads the profile picture
 * through the caller's Glide manager or shows a placeholder, and reapplies theme colours.
 * GetRawItem maps a position to a user id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.Core.Content;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.DataObject.User.Leaderboard;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    internal partial class TimeLineLeaderboardAdapter: ArrayAdapter<LeaderboardUserSdo>, IMvxAdapter
    {
        /// <summary>
        /// Added to a row's list position plus one to set which side the row uses; the fragment
        /// raises it by one for a board of even size.
        /// </summary>
        public int PositionCount;
        /// <summary>
        /// Set only by the three-argument constructor; every bind clears and loads profile images
        /// through it.
        /// </summary>
        private readonly RequestManager _glide;

        /// <summary>
        /// These twelve fields are overwritten on each GetView call with the children of the row
        /// being bound, so between calls they point at whichever row was bound last and should not
        /// be read outside GetView.
        /// </summary>
        private TextView _leftFirstName;
        private RelativeLayout _leftInfos;
        private CardView _leftInfosCardView;
        private TextView _leftLastName;

        private TextView _leftPoints;
        private ImageView _leftUserImage;
        private TextView _rightFirstName;
        private RelativeLayout _rightInfos;
        private CardView _rightInfosCardView;
        private TextView _rightLastName;
        private TextView _rightPoints;
        private ImageView _rightUserImage;
        /// <summary>
        /// Holds the user of the row currently being bound; like the view fields it is replaced on
        /// every GetView call.
        /// </summary>
        private LeaderboardUserSdo _user;
        private readonly IList<LeaderboardUserSdo> _users;

        /// <summary>
        /// Required by Xamarin to rebuild the managed wrapper from a Java handle; fields stay
        /// unset, so binding rows from this instance fails on the null Glide manager.
        /// </summary>
        public TimeLineLeaderboardAdapter(nint handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// Builds the adapter over an empty ArrayAdapter list without the Glide manager or the
        /// _users list, which only the three-argument constructor sets.
        /// </summary>
        public TimeLineLeaderboardAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId)
        {
        }

        /// <summary>
        /// Passes users to ArrayAdapter, which backs GetItem and Count, and keeps the same list in
        /// _users; _glide is the only other state a bind needs.
        /// </summary>
        public TimeLineLeaderboardAdapter(Context context, IList<LeaderboardUserSdo> users, RequestManager glide) : base(context, 0, users)
        {
            _glide = glide;
            _users = users;
        }

        public int SimpleViewLayoutId { get; set; }

        /// <summary>
        /// GetView takes its rows from the list given to the base constructor, so assigning
        /// ItemsSource does not change what is shown.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        public int ItemTemplateId { get; set; }

        public int DropDownItemTemplateId { get; set; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;

            if (view == null)
            {
                // Inflation uses the adapter's Context, the same one later used to load the
                // placeholder and bubble drawables.
                var vi = LayoutInflater.From(Context);
                if (vi != null)
                {
                    view = vi.Inflate(Resource.Layout.item_timeline_leaderboard_list, parent, false);
                    // The Resource.Id.view child is coloured only when the row is first inflated,
                    // so a recycled row keeps the podium colour it got at creation.
                    view.FindViewById<View>(Resource.Id.view).SetBackgroundColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());
                    _leftInfos = view.FindViewById<RelativeLayout>(Resource.Id.module_timeline_leaderboard_rlAU);
                    _leftInfosCardView = view.FindViewById<CardView>(Resource.Id.module_timeline_leaderboard_NameCardView);
                    _leftUserImage = view.FindViewById<ImageView>(Resource.Id.module_timeline_leaderboard_imgUserAU);
                    _leftFirstName = view.FindViewById<TextView>(Resource.Id.module_timeline_leaderboard_FirstName);
                    _leftLastName = view.FindViewById<TextView>(Resource.Id.module_timeline_leaderboard_LastName);
                    _leftPoints = view.FindViewById<TextView>(Resource.Id.module_timeline_leaderboard_txtPointAU);
                    _rightInfos = view.FindViewById<RelativeLayout>(Resource.Id.module_timeline_leaderboard_rlAU2);
                    _rightInfosCardView = view.FindViewById<CardView>(Resource.Id.module_timeline_leaderboard_NameCardView2);
                    _rightUserImage = view.FindViewById<ImageView>(Resource.Id.module_timeline_leaderboard_imgUserAU2);
                    _rightFirstName = view.FindViewById<TextView>(Resource.Id.module_timeline_leaderboard_FirstName2);
                    _rightLastName = view.FindViewById<TextView>(Resource.Id.module_timeline_leaderboard_LastName2);
                    _rightPoints = view.FindViewById<TextView>(Resource.Id.module_timeline_leaderboard_txtPointAU2);
                    // Each child is stored under its own id so recycled rows restore all twelve
                    // views without lookups.
                    view.SetTag(Resource.Id.module_timeline_leaderboard_rlAU, _leftInfos);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_NameCardView, _leftInfosCardView);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_imgUserAU, _leftUserImage);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_FirstName, _leftFirstName);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_LastName, _leftLastName);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_txtPointAU, _leftPoints);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_rlAU2, _rightInfos);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_NameCardView2, _rightInfosCardView);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_imgUserAU2, _rightUserImage);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_FirstName2, _rightFirstName);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_LastName2, _rightLastName);
                    view.SetTag(Resource.Id.module_timeline_leaderboard_txtPointAU2, _rightPoints);
                }
            }
            else
            {
                // These casts depend on the tags written in the inflation branch under the same
                // ids; a convert view built without them would yield null or a failed cast.
                _leftInfos = (RelativeLayout)view.GetTag(Resource.Id.module_timeline_leaderboard_rlAU);
                _leftInfosCardView = (CardView)view.GetTag(Resource.Id.module_timeline_leaderboard_NameCardView);
                _leftUserImage = (ImageView)view.GetTag(Resource.Id.module_timeline_leaderboard_imgUserAU);
                _leftFirstName = (TextView)view.GetTag(Resource.Id.module_timeline_leaderboard_FirstName);
                _leftLastName = (TextView)view.GetTag(Resource.Id.module_timeline_leaderboard_LastName);
                _leftPoints = (TextView)view.GetTag(Resource.Id.module_timeline_leaderboard_txtPointAU);
                _rightInfos = (RelativeLayout)view.GetTag(Resource.Id.module_timeline_leaderboard_rlAU2);
                _rightInfosCardView = (CardView)view.GetTag(Resource.Id.module_timeline_leaderboard_NameCardView2);
                _rightUserImage = (ImageView)view.GetTag(Resource.Id.module_timeline_leaderboard_imgUserAU2);
                _rightFirstName = (TextView)view.GetTag(Resource.Id.module_timeline_leaderboard_FirstName2);
                _rightLastName = (TextView)view.GetTag(Resource.Id.module_timeline_leaderboard_LastName2);
                _rightPoints = (TextView)view.GetTag(Resource.Id.module_timeline_leaderboard_txtPointAU2);
            }

            // GetItem reads from the adapter's own list; _users is kept only for GetRawItem.
            _user = GetItem(position);

            // Reached only when no convert view was given and LayoutInflater.From returned null,
            // leaving nothing to bind.
            if (view == null)
            {
                return null;
            }

            // The rank view is looked up on every bind instead of being cached in a tag.
            var rank = view.FindViewById<TextView>(Resource.Id.module_timeline_leaderboard_iv);
            // Runs before the null check below, so a missing rank view throws here.
            rank.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            if (rank != null)
            {
                rank.Text = _user.Rank.ToString(CultureInfo.InvariantCulture);
            }

            // Points are formatted once with the invariant culture, so the text does not follow
            // the device locale, and the same string goes to whichever side is shown.
            var points = _user.Points.ToString(CultureInfo.InvariantCulture);

            // The current user gets the PodiumCurrent colours on the rank badge; the else branch
            // restores the plain podium colours so a recycled row does not keep another user's
            // highlight. The badge background must be a GradientDrawable, since the cast is a hard
            // cast.
            if (_user != null && _user.IsCurrentUser)
            {
                ((GradientDrawable)rank?.Background)?.SetColor(ThemeService.Instance.PodiumCurrentBackgroundColor.ToAndroidColor());
                if (rank != null)
                {
                    rank.SetTextColor(ThemeService.Instance.PodiumCurrentForegroundColor.ToAndroidColor());
                }
            }
            else
            {
                ((GradientDrawable)rank?.Background)?.SetColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());
                if (rank != null)
                {
                    rank.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
                }
            }

            // Backgrounds are reset per bind, then overwritten by the plain colour set at the end
            // of the method.
            _rightInfos.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.bubble_room);
            _leftInfos.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.bubble_room);

            // Sides follow the list position, so scrolling back or rebinding a row keeps each
            // user on the same side.
            var side = position + 1 + PositionCount;

            // Even counts show the left card and odd counts the right, giving the alternating
            // timeline.
            if (side % 2 == 0)
            {
                // Worked example: with PositionCount 0, position 1 gives side 2 and lands here on
                // the left, while position 0 gives side 1 and goes to the right; with
                // PositionCount 1 both flip.
                _rightInfos.Visibility = ViewStates.Gone;
                _rightInfosCardView.Visibility = ViewStates.Gone;
                _leftInfos.Visibility = ViewStates.Visible;
                _leftInfosCardView.Visibility = ViewStates.Visible;
                // Names are written on every bind because the reused row may still show the
                // previous user.
                _leftFirstName.Text = _user?.FirstName;
                _leftLastName.Text = _user?.LastName;
                // Clearing first cancels a pending load for the row's previous user, so a late
                // image cannot land on this row.
                _glide.Clear(_leftUserImage);
                // PhotoUrl only decides whether a request is made; the image itself is fetched
                // from the CDN address built from the user id.
                if (string.IsNullOrEmpty(_user?.PhotoUrl))
                {
                    // The old bitmap is dropped before the placeholder is set, so nothing from the
                    // row's previous user stays visible.
                    _leftUserImage.SetImageBitmap(null);
                    // The placeholder is set directly since no Glide request is made for an empty
                    // photo URL.
                    _leftUserImage.DestroyDrawingCache();
                    _leftUserImage.SetImageDrawable(ContextCompat.GetDrawable(Context, Resource.Drawable.ic_user_profile_large_placeholder));
                }
                else
                {
                    // Requests the medium-size CDN profile image for the user id, circle-cropped,
                    // with the placeholder shown if the load fails.
                    _glide
                        .Load(ImageCdnService.Instance.GetUserProfileImage(_user.Id, global::Eltaria.DataObject.Media.MediaSize.Medium))
                        .Apply(new RequestOptions().CircleCrop().Error(Resource.Drawable.ic_user_profile_large_placeholder))
                        .Into(_leftUserImage);
                }

                _leftPoints.Text = points;
            }
            else
            {
                // The right side mirrors the left branch, but here the left card is hidden at the
                // end instead of the other side being hidden first; the visible result is the
                // same.
                _rightInfos.Visibility = ViewStates.Visible;
                _rightInfosCardView.Visibility = ViewStates.Visible;
                // Unlike the left branch, _user is dereferenced without a null check here.
                _rightFirstName.Text = _user.FirstName;
                _rightLastName.Text = _user.LastName;
                _glide.Clear(_rightUserImage);
                if (string.IsNullOrEmpty(_user?.PhotoUrl))
                {
                    _rightUserImage.SetImageBitmap(null);
                    _rightUserImage.DestroyDrawingCache();
                    _rightUserImage.SetImageDrawable(ContextCompat.GetDrawable(Context, Resource.Drawable.ic_user_profile_large_placeholder));
                }
                else
                {
                    _glide
                        .Load(ImageCdnService.Instance.GetUserProfileImage(_user.Id, global::Eltaria.DataObject.Media.MediaSize.Medium))
                        .Apply(new RequestOptions().CircleCrop().Error(Resource.Drawable.ic_user_profile_large_placeholder))
                        .Into(_rightUserImage);
                }

                _rightPoints.Text = points;
                // Hiding the left card and its card view matters when a recycled row was last
                // bound on the left side.
                _leftInfos.Visibility = ViewStates.Gone;
                _leftInfosCardView.Visibility = ViewStates.Gone;
            }

            // Theme colours are applied on every bind, so theme changes reach recycled rows.
            var bgAndroidColor = ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor();
            var fgAndroidColor = ThemeService.Instance.ViewsForegroundColor.ToAndroidColor();

            // The container is looked up on each bind and painted with the same background as both
            // side cards.
            view.FindViewById<RelativeLayout>(Resource.Id.item_container).SetBackgroundColor(bgAndroidColor);
            _leftInfos.SetBackgroundColor(bgAndroidColor);
            _leftInfosCardView.SetCardBackgroundColor(bgAndroidColor);
            _rightInfos.SetBackgroundColor(bgAndroidColor);
            _rightInfosCardView.SetCardBackgroundColor(bgAndroidColor);

            // Text colours are set on both sides, including the hidden one, so a row that later
            // switches sides already has the theme foreground.
            _leftFirstName.SetTextColor(fgAndroidColor);
            _leftLastName.SetTextColor(fgAndroidColor);
            _leftPoints.SetTextColor(fgAndroidColor);
            _rightFirstName.SetTextColor(fgAndroidColor);
            _rightLastName.SetTextColor(fgAndroidColor);
            _rightPoints.SetTextColor(fgAndroidColor);

            return view;
        }

        /// <summary>
        /// ElementAt on an IList indexes directly, so this is a constant-time lookup into the list
        /// given at construction.
        /// </summary>
        public object GetRawItem(int position)
        {
            // Returns the user id, not the item; throws if position is past the list or the list
            // is null.
            return _users.ElementAt(position).Id;
        }
    }
}
