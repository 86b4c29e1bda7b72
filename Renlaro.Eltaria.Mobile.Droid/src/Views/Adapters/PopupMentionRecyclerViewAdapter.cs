/*
 * Fills a recycler list of mention suggestions, each row showing a user's picture and full name.
 * OnCreateViewHolder inflates a row and hooks its Click event once, so a reused row keeps
 * reporting clicks through ItemClicked with the row view as argument. OnBindViewHolder hands the
 * user at that position to the holder, which loads the profile picture cropped to a circle through
 * Glide, or a placeholder when there is no URL. Update replaces the adapter's contents and
 * triggers a full rebind.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Controls.MentionBox;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public class PopupMentionRecyclerViewAdapter : RecyclerView.Adapter
    {
        private readonly List<MentionBoxUser> _users;
        private readonly Context _context;

        public PopupMentionRecyclerViewAdapter(List<MentionBoxUser> users, Context context)
        {
            _users = users;
            _context = context;
        }

        public override int ItemCount => _users.Count;

        /// <summary>
        /// The event carries the clicked row view, not a position or a user, so subscribers must
        /// map the view back to an item themselves.
        /// </summary>
        public event EventHandler<View> ItemClicked;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var userHolder = (PopupMentionViewHolder)holder;
            var user = _users[position];
            userHolder.BindUser(user, _context);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var userView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_suggestions, parent, false);
            // The handler is attached here rather than in OnBindViewHolder, so a reused row
            // doesn't get another handler each time it is rebound.
            userView.Click += OnItemClicked;
            return new PopupMentionViewHolder(userView);
        }

        private void OnItemClicked(object sender, EventArgs e)
        {
            var userView = (View)sender;
            ItemClicked?.Invoke(this, userView);
        }

        public void Update(IList<MentionBoxUser> users)
        {
            // This clears and refills the same list object given to the constructor, so the
            // caller's list changes too.
            _users.Clear();
            _users.AddRange(users);
            // No per-item change is computed, so every visible row is rebound.
            NotifyDataSetChanged();
        }

        private class PopupMentionViewHolder : RecyclerView.ViewHolder
        {
            public PopupMentionViewHolder(View userView) : base(userView)
            {
                UserImage = userView.FindViewById<ImageView>(Resource.Id.mentionItemImage);
                UserFullname = userView.FindViewById<TextView>(Resource.Id.mentionItemText);
            }

            private ImageView UserImage { get; }
            private TextView UserFullname { get; }

            public void BindUser(MentionBoxUser user, Context context)
            {
                // Without a URL the placeholder is still loaded, so a reused row doesn't keep the
                // previous user's picture.
                if (user.UserImageProfileUrl.IsNotNullOrEmpty())
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(context)
                        .Load(user.UserImageProfileUrl)
                        .Apply(new Bumptech.Glide.Request.RequestOptions().CircleCrop())
                        .Into(UserImage);
                }
                else
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(context)
                        .Load(Resource.Drawable.ic_user_profile_large_placeholder)
                        .Into(UserImage);
                }

                if (user.UserFullname.IsNotNullOrWhiteSpace())
                {
                    UserFullname.Text = user.UserFullname;
                }

                // The name is styled on every bind, whether or not its text was set above.
                ThemeHelper.FormatViewText(UserFullname, TypefaceStyle.Normal, 15);
            }
        }
    }
}
