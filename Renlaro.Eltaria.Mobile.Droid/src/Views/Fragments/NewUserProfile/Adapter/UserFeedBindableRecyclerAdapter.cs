/*
 * Turns user feed items into recycler holders and styles each holder by item kind.
 * OnCreateViewHolder picks UserFeedUcsViewHolder for item_user_feed_ugc, UserFeedSharedViewHolder
 * for item_user_feed_shared and a generic holder otherwise, each with a fresh binding context and
 * the binding set for its view type. OnBindViewHolder sets the data context and rewires click
 * handlers. For UserFeedViewModel items it then recolors polls, themes nudges, starts image
 * loading through a holder's Bind when an image URL exists, or renders mentions in comment text.
 * The image paths rely on the holder class chosen at creation matching the item type at bind.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.ViewHolder;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.EmbeddedResources;
using Android.Views;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.Adapter
{
    public class UserFeedBindableRecyclerAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// Only the parser from the most recent comment or mention bind is kept; each such bind
        /// replaces it.
        /// </summary>
        AndroidMentionParserComponent _mentionParser;
        public UserFeedBindableRecyclerAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context on the parent's context, sharing the
            // adapter's layout inflater holder.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // A view type with no entry gets an empty set, so the holder always receives a set.
            if (!StaticBindingSet.TryGetValue(viewType, out var bindingSet))
            {
                bindingSet = new StaticBindingSet();
            }

            // The selector maps the view type to a layout id, and only that id decides which
            // holder class is built.
            var layoutId = ItemTemplateSelector.GetItemLayoutId(viewType);
            if (layoutId == Resource.Layout.item_user_feed_ugc)
            {
                return new UserFeedUcsViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, bindingSet);
            }
            else if(layoutId == Resource.Layout.item_user_feed_shared)
            {
                return new UserFeedSharedViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, bindingSet);
            }

            // Generic holders record their layout id in Id.
            return new StaticBindableRecyclerViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, bindingSet)
            {
                Id = layoutId
            };
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);
            var bindableViewHolder = (MvvmCross.DroidX.RecyclerView.IMvxRecyclerViewHolder)holder;
            bindableViewHolder.DataContext = item;
            // Unsubscribing before subscribing keeps exactly one handler of each kind on a
            // recycled holder, however often it is rebound.
            bindableViewHolder.Click -= OnItemViewClick;
            bindableViewHolder.LongClick -= OnItemViewLongClick;
            bindableViewHolder.Click += OnItemViewClick;
            bindableViewHolder.LongClick += OnItemViewLongClick;
            if (item is UserFeedViewModel)
            {
                var userFeed = item as UserFeedViewModel;
                if (userFeed != null)
                {
                    // Ugc items must be UgcUserFeedViewModel instances for the SubType read below.
                    if (userFeed.Type == global::Eltaria.DataObject.User.DetailPage.Sections.UserFeed.UserFeedItemTypeSdo.Ugc)
                    {
                        var socialmediaPost = (userFeed as UgcUserFeedViewModel);
                        if (socialmediaPost.SubType == PostSocTypeSdo.Questionnaire)
                        {
                            // The holder's root view must be a CardView. The poll colors are
                            // optional; when one is null, the card and texts keep whatever colors
                            // they currently show.
                            var cardView = (CardView)holder.ItemView;
                            if (socialmediaPost.PollColor != null)
                            {
                                cardView.SetCardBackgroundColor(socialmediaPost.PollColor.ToAndroidColor());
                            }
                            if (socialmediaPost.PollTextColor != null)
                            {
                                cardView.FindViewById<TextView>(Resource.Id.txtNewsFeedTitle).SetTextColor(socialmediaPost.PollTextColor.ToAndroidColor());
                                cardView.FindViewById<TextView>(Resource.Id.txtNewsFeedSubtitle).SetTextColor(socialmediaPost.PollTextColor.ToAndroidColor());
                                cardView.FindViewById<ImageView>(Resource.Id.imgNewsFeedPollArrow).SetColorFilter(socialmediaPost.PollTextColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                            }
                            var btnVote = cardView.FindViewById<TextView>(Resource.Id.btnNewsFeedPollAction);
                            if (socialmediaPost.PollColor != null)
                            {
                                // Arguments follow the order used for nudges: the questionnaire's
                                // ButtonColor becomes the button color and PollColor the text
                                // color, matching the card background set above.
                                ThemeHelper.FormatTextViewAsButton(btnVote, ((socialmediaPost.Post.PollInfos as global::Eltaria.DataObject.Post.Questionnaire.EltariaPostQuestionnaireSdo).ButtonColor).ToAndroidColor(), socialmediaPost.PollColor.ToAndroidColor());
                            }
                            // PollInfos must be an EltariaPostQuestionnaireSdo; the button text is
                            // set even when no poll color was given.
                            btnVote.Text = (socialmediaPost.Post.PollInfos as global::Eltaria.DataObject.Post.Questionnaire.EltariaPostQuestionnaireSdo).ButtonText;
                        }
                        else if (socialmediaPost.SubType == PostSocTypeSdo.Nudge)
                        {
                            var cardView = (CardView)holder.ItemView;
                            // Nudges ignore post colors and take icon, button and text colors from
                            // ThemeService, with a fixed localized label.
                            cardView.FindViewById<ImageView>(Resource.Id.imgNudgeListen).SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                            var btnVote = cardView.FindViewById<TextView>(Resource.Id.btnNudge);
                            ThemeHelper.FormatTextViewAsButton(btnVote, ThemeService.Instance.ButtonsColor.ToAndroidColor(), ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
                            btnVote.Text = NewsFeed.TxtNewsfeedIdeaBtn;
                        }
                        else if (socialmediaPost.SubType == PostSocTypeSdo.NotificationStatus && !string.IsNullOrEmpty(socialmediaPost.ImageUrl))
                        {
                            var viewHolder = (bindableViewHolder as UserFeedUcsViewHolder);
                            viewHolder.Bind();
                        }

                    }
                    else if (userFeed.Type == global::Eltaria.DataObject.User.DetailPage.Sections.UserFeed.UserFeedItemTypeSdo.Share || userFeed.Type == global::Eltaria.DataObject.User.DetailPage.Sections.UserFeed.UserFeedItemTypeSdo.CompanyShare)
                    {
                        var shareUserFeed = item as ShareUserFeedViewModel;
                        if (!string.IsNullOrEmpty(shareUserFeed.ImageUrl))
                        {
                            // Requires the holder built for item_user_feed_shared; with any other
                            // holder the as-cast gives null.
                            var viewHolder = (bindableViewHolder as UserFeedSharedViewHolder);
                            viewHolder.Bind();
                        }
                    }
                    else if (userFeed.Type == global::Eltaria.DataObject.User.DetailPage.Sections.UserFeed.UserFeedItemTypeSdo.Comment || userFeed.Type == global::Eltaria.DataObject.User.DetailPage.Sections.UserFeed.UserFeedItemTypeSdo.Mention)
                    {
                        var cardView = (CardView)holder.ItemView;
                        var commentUserFeed = item as CommentUserfeedViewModel;
                        var txtNewsFeedSubtitle = cardView.FindViewById<TextView>(Resource.Id.txtNewsFeedSubtitle);
                        if (commentUserFeed != null && txtNewsFeedSubtitle != null)
                        {
                            // A new parser is attached to the subtitle on every bind and writes
                            // the comment text into it through the mention parser; a missing
                            // subtitle view or a non-comment view model skips this.
                            _mentionParser = new AndroidMentionParserComponent(txtNewsFeedSubtitle, new MentionParser());
                            _mentionParser.SetValue(commentUserFeed.Comment);
                        }
                    }
                }
            }
        }
    }
}
