/*
 * Shows a message's reaction summary, inflated from a layout in the attribute constructor: a
 * horizontal list of the reactions in LastThreeReactions, a reaction count and an add-reaction
 * button. Init wires the views once with an empty adapter. After that, BindReactions sets
 * visibility and the count and swaps in a fresh adapter for each message. Taps on the row, the
 * count or any listed reaction raise ShowReactionsDetail, and a tap on the add button raises
 * ShowAvailableReactions. SetIncomingStyle and SetOutcomingStyle look up bubble views by the ids
 * held in the accessors and load themed backgrounds into them through Glide.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Resource.Gif;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlideTargets;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.Services.Theme;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;
using ChatDialogMessageReactionViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// The Java-side name lets layout XML inflate this view by that name.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.ChatMessageReactionsView")]
    public class ChatMessageReactionsView : ConstraintLayout, View.IOnClickListener
    {
        private View _view;
        private ConstraintLayout _reactionsLayout;
        private RecyclerView _recyclerView;
        private TextView _reactionNumber;
        private ConstraintLayout _addLayout;
        /// <summary>
        /// Accessors and style are only stored by the two Set*Style methods and are not read
        /// anywhere else in this class.
        /// </summary>
        private MessageDefaultElementAccessors _accessors;
        private DialogMessagesRecyclerViewStyle _style;

        public event EventHandler ShowReactionsDetail;
        public event EventHandler ShowAvailableReactions;

        /// <summary>
        /// Used by the Android runtime when it wraps an existing Java instance; it skips inflation
        /// and Init.
        /// </summary>
        protected ChatMessageReactionsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ChatMessageReactionsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflate attaches the layout to this ConstraintLayout, and Init then finds every
            // child view inside it.
            _view = Inflate(context, Resource.Layout.msg_chat_message_reactions, this);

            Init(context, _view);

            ApplyExtendedTouch(_view);
        }

        /// <summary>
        /// The spacing is converted from dp to pixels by multiplying by screen density. For
        /// example, at density 2.0, 5 dp becomes 10 px.
        /// </summary>
        private void Init(Context context, View view)
        {
            ImageView addIcon = view.FindViewById<ImageView>(Resource.Id.reaction_add_icon);
            Glide.With(Context).Load(Resource.Raw.chat_reactions_add_icon)
                 .Into(addIcon);

            new TintResourcesImageViewTargetBinding(addIcon).SetValue("EltariaLightGray");

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerViewDetailDialog);
            _recyclerView.AddItemDecoration(new ChatMessageReactionsItemDecoration((int)(5 * context.Resources.DisplayMetrics.Density)));
            _recyclerView.SetLayoutManager(new Helpers.CatchExceptionLinearLayoutManager(_recyclerView.Context, LinearLayoutManager.Horizontal, false));
            // The empty adapter gives the list a valid adapter before the first bind; BindDefault
            // later replaces it with SwapAdapter.
            var adapter = new ChatMessageReactionsRecyclerViewAdapter(new List<ChatDialogMessageReactionViewModel>());
            adapter.ItemClicked += ReactionClicked;
            _recyclerView.SetAdapter(adapter);

            _reactionsLayout = view.FindViewById<ConstraintLayout>(Resource.Id.rowOfReactionsLayout);

            _reactionNumber = view.FindViewById<TextView>(Resource.Id.number_of_reactions);
            ThemeHelper.FormatViewText(_reactionNumber);

            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.reactions_subtitle));

            _addLayout = view.FindViewById<ConstraintLayout>(Resource.Id.add_reaction_layout);

            // All three views share this class as their listener, and OnClick tells them apart by
            // view id.
            _reactionNumber.SetOnClickListener(this);
            _addLayout.SetOnClickListener(this);
            _reactionsLayout.SetOnClickListener(this);
        }

        public void BindReactions(ChatDialogMessageReactionsViewModel reactions)
        {
            BindDefault(reactions);
        }

        public void BindReactionNumber(int number)
        {
            _reactionNumber.Text = number.ToString();
        }

        private void BindDefault(ChatDialogMessageReactionsViewModel reactions)
        {
            // The whole reaction row is hidden (Gone, so it takes no space) when the message has
            // no reactions. The add button is hidden separately, by its own flag.
            _reactionsLayout.Visibility = reactions.HasReactions ? ViewStates.Visible : ViewStates.Gone;
            _addLayout.Visibility = reactions.ShouldShowReactionButton ? ViewStates.Visible : ViewStates.Gone;

            BindReactionNumber(reactions.ReactionNumber);

            // A new adapter is built on every bind, so each message's list has its own adapter and
            // subscription.
            var adapter = new ChatMessageReactionsRecyclerViewAdapter(reactions.LastThreeReactions.Safe());
            adapter.ItemClicked -= ReactionClicked;
            adapter.ItemClicked += ReactionClicked;
            // False means RecyclerView is not asked to recycle all of its existing item views
            // during the swap.
            _recyclerView.SwapAdapter(adapter, false);
        }

        /// <summary>
        /// Item taps are sent on as ShowReactionsDetail, with the adapter as the sender.
        /// </summary>
        private void ReactionClicked(object sender, EventArgs e)
        {
            ShowReactionsDetail?.Invoke(sender, e);
        }

        public void SetIncomingStyle(MessageDefaultElementAccessors accessors, DialogMessagesRecyclerViewStyle style)
        {
            _accessors = accessors;
            _style = style;

            // A lookup that returns null is skipped, so accessor ids that are not in this layout
            // are simply ignored.
            var bubbleView = _view.FindViewById(accessors.IncomingReactionsBubbleId);
            if (bubbleView != null)
            {
                bubbleView.SetPadding(_style.IncomingReactionsDefaultBubblePaddingLeft,
                                      _style.IncomingReactionsDefaultBubblePaddingTop,
                                      _style.IncomingReactionsDefaultBubblePaddingRight,
                                      _style.IncomingReactionsDefaultBubblePaddingBottom);
                SetBg(bubbleView, _style.IncomingReactionsBubbleDrawable, Resource.Drawable.msg_shape_reactions_detail);
            }

            var addView = _view.FindViewById(accessors.IncomingReactionAddBubbleId);
            if (addView != null)
            {
                addView.SetPadding(_style.IncomingReactionsDefaultBubblePaddingLeft,
                                   _style.IncomingReactionsDefaultBubblePaddingTop,
                                   _style.IncomingReactionsDefaultBubblePaddingRight,
                                   _style.IncomingReactionsDefaultBubblePaddingBottom);
                SetBg(addView, _style.IncomingReactionsBubbleDrawable, Resource.Drawable.msg_shape_reactions_detail);
            }
        }

        /// <summary>
        /// Uses the same padding values as the incoming variant; only the looked-up ids and the
        /// loaded drawable differ.
        /// </summary>
        public void SetOutcomingStyle(MessageDefaultElementAccessors accessors, DialogMessagesRecyclerViewStyle style)
        {
            _accessors = accessors;
            _style = style;

            var bubbleView = _view.FindViewById(accessors.OutcomingReactionsBubbleId);
            if (bubbleView != null)
            {
                bubbleView.SetPadding(_style.IncomingReactionsDefaultBubblePaddingLeft,
                                      _style.IncomingReactionsDefaultBubblePaddingTop,
                                      _style.IncomingReactionsDefaultBubblePaddingRight,
                                      _style.IncomingReactionsDefaultBubblePaddingBottom);
                SetBg(bubbleView, _style.OutcomingReactionsBubbleDrawable, Resource.Drawable.msg_shape_reactions_detail);
            }

            var addView = _view.FindViewById(accessors.OutcomingReactionAddBubbleId);
            if (addView != null)
            {
                addView.SetPadding(_style.IncomingReactionsDefaultBubblePaddingLeft,
                                   _style.IncomingReactionsDefaultBubblePaddingTop,
                                   _style.IncomingReactionsDefaultBubblePaddingRight,
                                   _style.IncomingReactionsDefaultBubblePaddingBottom);
                SetBg(addView, _style.OutcomingReactionsBubbleDrawable, Resource.Drawable.msg_shape_reactions_detail);
            }
        }

        /// <summary>
        /// The target gets the theme's reaction stroke and background colours plus a fallback
        /// background resource id. Glide then loads the given drawable into it at Immediate
        /// priority.
        /// </summary>
        private void SetBg(View view, int drawable, int backgroundDrawableId)
        {
            var target = new ViewCompatBackgroundTarget(view,
                strokeColor: ThemeService.Instance.ChatReactionsMsgStroke.ToAndroidColor(),
                backgroundColor: ThemeService.Instance.ChatReactionsMsgBackground.ToAndroidColor(),
                backgroundDrawableId: backgroundDrawableId);

            Glide.With(view).Load(drawable).Apply(new RequestOptions().SetPriority(Priority.Immediate))
                 .Into(target);
        }

        /// <summary>
        /// Enlarges the touch area of the add button and of the reaction row through TouchDelegates
        /// set on their parents. The work is posted so that GetHitRect runs after layout, when the
        /// bounds are real.
        /// </summary>
        public void ApplyExtendedTouch(View view)
        {
            View addLayout = view.FindViewById(Resource.Id.add_reaction_layout);
            View reactionsLayout = view.FindViewById(Resource.Id.rowOfReactionsLayout);

            // Density is truncated to an int before being multiplied by 5, unlike the spacing in
            // Init. For example, density 2.625 gives 5 × 2 = 10 px here, against (int)(13.125) =
            // 13 px there.
            float density = Context.Resources.DisplayMetrics.Density;

            var addLayoutParent = addLayout.Parent as View;
            addLayoutParent?.Post(() =>
            {
                Rect addLayoutBounds = new Rect();
                addLayout.GetHitRect(addLayoutBounds);
                // The same pixel offset is added to every edge of the hit rectangle.
                addLayoutBounds.Top += 5 * (int) density;
                addLayoutBounds.Bottom += 5 * (int) density;
                addLayoutBounds.Right += 5 * (int) density;
                addLayoutBounds.Left += 5 * (int) density;

                addLayoutParent.TouchDelegate = new TouchDelegate(addLayoutBounds, addLayout);
            });

            var reactionsLayoutParent = reactionsLayout.Parent as View;
            reactionsLayoutParent?.Post(() =>
            {
                Rect reactionsLayoutBounds = new Rect();
                reactionsLayout.GetHitRect(reactionsLayoutBounds);
                reactionsLayoutBounds.Top += 5 * (int) density;
                reactionsLayoutBounds.Bottom += 5 * (int) density;
                reactionsLayoutBounds.Right += 5 * (int) density;
                reactionsLayoutBounds.Left += 5 * (int) density;

                reactionsLayoutParent.TouchDelegate = new TouchDelegate(reactionsLayoutBounds, reactionsLayout);
            });
        }

        /// <summary>
        /// Subscribers receive the clicked view's resource id, boxed as the sender, instead of the
        /// view. This lets them tell the count and the row apart, even though both raise
        /// ShowReactionsDetail.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.number_of_reactions)
            {
                ShowReactionsDetail?.Invoke(Resource.Id.number_of_reactions, new EventArgs());
            }
            else if (v.Id == Resource.Id.add_reaction_layout)
            {
                ShowAvailableReactions?.Invoke(Resource.Id.add_reaction_layout, new EventArgs());
            }
            else if (v.Id == Resource.Id.rowOfReactionsLayout)
            {
                ShowReactionsDetail?.Invoke(Resource.Id.rowOfReactionsLayout, new EventArgs());
            }
        }
    }
}
