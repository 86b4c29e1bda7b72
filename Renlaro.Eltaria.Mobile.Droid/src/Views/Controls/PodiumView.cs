/*
 * Shows up to three leaderboard users as a podium, using the view_podium layout inflated into this
 * LinearLayout and colors from ThemeService. Init does all the work, on construction and again on
 * every PodiumList assignment. It finds the child views by id, colors them, reattaches the tap
 * handlers, blanks all slots with ClearPodium, then fills one slot per user through ChangeOptions.
 * A tap on a slot raises UserClicked with that user's Id, read from PodiumList at tap time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.User.Leaderboard;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls {
    [Register("renlaro.eltaria.mobile.droid.views.controls.PodiumView")]
    class PodiumView : MvxLinearLayout {
        /// <summary>
        /// Rank labels for the three slots. Each Init call reassigns them from the inflated layout,
        /// and ChangeOptions switches their colors depending on whether the slot holds the current
        /// user.
        /// </summary>
        public TextView? Step1, Step2, Step3;

        /// <summary>
        /// Raised only when the tapped slot has a user in PodiumList; an empty slot raises nothing.
        /// </summary>
        public event EventHandler<Guid>? UserClicked;

        List<LeaderboardUserSdo>? _podiumList;

        /// <summary>
        /// Inflation must come before Init, because Init looks up every child by id; passing this
        /// with true attaches the podium layout as this view's content.
        /// </summary>
        public PodiumView(Context context, IAttributeSet attrs) : base(context, attrs) {
            var inflater = (LayoutInflater?)Context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.view_podium, this, true);
            Init();
        }

        /// <summary>
        /// Only assigning a new list redraws the podium; changing the existing list's items in
        /// place does not, since Init runs only here and in the constructor.
        /// </summary>
        public List<LeaderboardUserSdo>? PodiumList {
            get => _podiumList;
            set {
                _podiumList = value;
                Init();
            }
        }

        /// <summary>
        /// Runs on construction, once view_podium is inflated into this layout, and again on
        /// every PodiumList assignment.
        /// </summary>
        void Init() {

            SetBackgroundResource(Resource.Drawable.bkg_cell);
            SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            // Init design steps
            Step1 = FindViewById<TextView>(Resource.Id.step1)!;
            Step1.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            Step1.SetBackgroundColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());
            Step2 = FindViewById<TextView>(Resource.Id.step2)!;
            Step2.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            Step2.SetBackgroundColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());
            Step3 = FindViewById<TextView>(Resource.Id.step3)!;
            Step3.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            Step3.SetBackgroundColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());

            // Attach events
            LinearLayout? player1Layout = FindViewById<LinearLayout>(Resource.Id.player1Layout);
            LinearLayout? player2Layout = FindViewById<LinearLayout>(Resource.Id.player2Layout);
            LinearLayout? player3Layout = FindViewById<LinearLayout>(Resource.Id.player3Layout);

            // Removing each handler before adding it keeps one subscription per layout even though
            // Init runs on every PodiumList assignment. Without the removal, the third assignment
            // would make one tap raise UserClicked three times. Removing a handler that was never
            // added has no effect.
            player1Layout!.Click -= Step1Clicked;
            player2Layout!.Click -= Step2Clicked;
            player3Layout!.Click -= Step3Clicked;

            player1Layout!.Click += Step1Clicked;
            player2Layout!.Click += Step2Clicked;
            player3Layout!.Click += Step3Clicked;

            // Podium items
            ImageView? player1Picture = FindViewById<ImageView>(Resource.Id.player1Picture);
            TextView? player1FirstName = FindViewById<TextView>(Resource.Id.player1FirstName);
            player1FirstName!.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            TextView? player1LastName = FindViewById<TextView>(Resource.Id.player1LastName);
            player1LastName!.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            TextView? player1Points = FindViewById<TextView>(Resource.Id.player1Points);
            player1Points.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            player1Points.SetBackgroundColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());

            ImageView? player2Picture = FindViewById<ImageView>(Resource.Id.player2Picture);
            TextView? player2FirstName = FindViewById<TextView>(Resource.Id.player2FirstName);
            player2FirstName.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            TextView? player2LastName = FindViewById<TextView>(Resource.Id.player2LastName);
            player2LastName.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            TextView? player2Points = FindViewById<TextView>(Resource.Id.player2Points);
            player2Points.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            player2Points.SetBackgroundColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());

            ImageView? player3Picture = FindViewById<ImageView>(Resource.Id.player3Picture);
            TextView? player3FirstName = FindViewById<TextView>(Resource.Id.player3FirstName);
            player3FirstName.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            TextView? player3LastName = FindViewById<TextView>(Resource.Id.player3LastName);
            player3LastName.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            TextView? player3Points = FindViewById<TextView>(Resource.Id.player3Points);
            player3Points.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            player3Points.SetBackgroundColor(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());

            // Blanking all slots first means a shorter list leaves no stale users behind. For
            // example, after a list of three, assigning a list of one leaves slots 2 and 3 with
            // hidden pictures and names and empty points.
            ClearPodium();
            // Only 1 to 3 users are drawn. Null, empty, or four or more users sets the whole view
            // to Gone, so it takes no layout space; a list of four is not cut down to its first
            // three.
            if (PodiumList != null && PodiumList.Count <= 3 && PodiumList.Count > 0) {
                Visibility = ViewStates.Visible;

                // Index i fills slot i + 1; the default branch cannot be reached because the count
                // was already checked to be at most 3.
                for (int i = 0; i <= PodiumList.Count - 1; i++) {
                    var user = PodiumList.ElementAt(i);
                    switch (i) {
                        case 0:
                            ChangeOptions(user, player1Picture!, player1FirstName!, player1LastName!, player1Points!, Step1!);
                            break;
                        case 1:
                            ChangeOptions(user, player2Picture!, player2FirstName!, player2LastName!, player2Points!, Step2!);
                            break;
                        case 2:
                            ChangeOptions(user, player3Picture!, player3FirstName!, player3LastName!, player3Points!, Step3!);
                            break;
                        default:
                            break;
                    }
                }
            }
            else {
                Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// For each slot, hides the picture and both names and empties the points text. Points
        /// visibility is left unchanged, and the rank labels are not touched.
        /// </summary>
        void ClearPodium() {
            // Player 1
            ImageView? player1Picture = FindViewById<ImageView>(Resource.Id.player1Picture);
            TextView? player1FirstName = FindViewById<TextView>(Resource.Id.player1FirstName);
            TextView? player1LastName = FindViewById<TextView>(Resource.Id.player1LastName);
            TextView? player1Points = FindViewById<TextView>(Resource.Id.player1Points);

            player1Picture!.Visibility = ViewStates.Gone;
            player1FirstName!.Visibility = ViewStates.Gone;
            player1LastName!.Visibility = ViewStates.Gone;
            player1Points!.Text = string.Empty;

            // Player 2
            ImageView? player2Picture = FindViewById<ImageView>(Resource.Id.player2Picture);
            TextView? player2FirstName = FindViewById<TextView>(Resource.Id.player2FirstName);
            TextView? player2LastName = FindViewById<TextView>(Resource.Id.player2LastName);
            TextView? player2Points = FindViewById<TextView>(Resource.Id.player2Points);

            player2Picture!.Visibility = ViewStates.Gone;
            player2FirstName!.Visibility = ViewStates.Gone;
            player2LastName!.Visibility = ViewStates.Gone;
            player2Points!.Text = string.Empty;

            // Player 3
            ImageView? player3Picture = FindViewById<ImageView>(Resource.Id.player3Picture);
            TextView? player3FirstName = FindViewById<TextView>(Resource.Id.player3FirstName);
            TextView? player3LastName = FindViewById<TextView>(Resource.Id.player3LastName);
            TextView? player3Points = FindViewById<TextView>(Resource.Id.player3Points);

            player3Picture!.Visibility = ViewStates.Gone;
            player3FirstName!.Visibility = ViewStates.Gone;
            player3LastName!.Visibility = ViewStates.Gone;
            player3Points!.Text = string.Empty;
        }

        /// <summary>
        /// The count check is needed because the handlers stay attached even when the list is
        /// shorter than three or null.
        /// </summary>
        void Step1Clicked(object? sender, EventArgs e) {
            if (PodiumList != null && PodiumList.Count >= 1) {
                UserClicked?.Invoke(this, PodiumList[0].Id);
            }
        }

        void Step2Clicked(object? sender, EventArgs e) {
            if (PodiumList != null && PodiumList.Count >= 2) {
                UserClicked?.Invoke(this, PodiumList[1].Id);
            }
        }

        void Step3Clicked(object? sender, EventArgs e) {
            if (PodiumList != null && PodiumList.Count >= 3) {
                UserClicked?.Invoke(this, PodiumList[2].Id);
            }
        }

        /// <summary>
        /// Fills one podium slot with a user's picture, names and points, and colors the slot's
        /// rank label and points by whether the user is the current one.
        /// </summary>
        void ChangeOptions(LeaderboardUserSdo player, ImageView playerPicture, TextView playerFirstname,
            TextView playerLastname, TextView playerPoints, TextView step) {
            playerPicture.Visibility = ViewStates.Visible;
            playerFirstname.Visibility = ViewStates.Visible;
            playerLastname.Visibility = ViewStates.Visible;
            step.Visibility = ViewStates.Visible;

            // PhotoUrl only decides whether to load a picture: the image actually comes from
            // ImageCdnService's profile URL for the user's Id at Sq300. Glide crops it to a circle
            // and shows ic_user if loading fails. Without a PhotoUrl, ic_user is set directly.
            if (!string.IsNullOrWhiteSpace(player.PhotoUrl)) {
                GlideHelper.WithCurrentFragmentOrDefaultContext(Context)
                    .Load(ImageCdnService.Instance.GetUserProfileImage(player.Id, MediaSize.Sq300))
                    .Apply(new Bumptech.Glide.Request.RequestOptions().CircleCrop().Error(Resource.Drawable.ic_user))
                    .Into(playerPicture);
            }
            else {
                playerPicture?.SetImageDrawable(ContextCompat.GetDrawable(Context, Resource.Drawable.ic_user));
            }
            playerFirstname.Text = player.FirstName;
            playerLastname.Text = player.LastName;

            // When ShowPoints is off, points visibility is left as it was, and its text stays
            // empty from ClearPodium. The invariant culture keeps the number's format independent
            // of the device's locale.
            if (EltariaApp.Instance.ShowPoints) {
                playerPoints.Visibility = ViewStates.Visible;
                playerPoints.Text = player.Points.ToString(CultureInfo.InvariantCulture);
            }

            // Both branches set colors explicitly, so a slot that previously held the current user
            // loses the highlight when another user takes it on a later Init.
            if (player.IsCurrentUser) {
                step.Background = new ColorDrawable(ThemeService.Instance.PodiumCurrentBackgroundColor.ToAndroidColor());
                step.SetTextColor(ThemeService.Instance.PodiumCurrentForegroundColor.ToAndroidColor());
                playerPoints.Background = new ColorDrawable(ThemeService.Instance.PodiumCurrentBackgroundColor.ToAndroidColor());
                playerPoints.SetTextColor(ThemeService.Instance.PodiumCurrentForegroundColor.ToAndroidColor());
            }
            else {
                step.Background = new ColorDrawable(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());
                step.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
                playerPoints.Background = new ColorDrawable(ThemeService.Instance.PodiumBackgroundColor.ToAndroidColor());
                playerPoints.SetTextColor(ThemeService.Instance.PodiumForegroundColor.ToAndroidColor());
            }
        }
    }
}
