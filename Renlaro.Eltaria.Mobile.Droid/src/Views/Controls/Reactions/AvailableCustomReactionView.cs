/*
 * A ConstraintLayout that inflates the reaction picker layout into itself and wires one image
 * button for each reaction kind. The two tables give, for each kind, the button's id in that
 * layout and its icon. Each button's click raises ReactionSelected with the reactions given to
 * InitValues and with the button's own kind. InitValues and InitSelectedState only store the
 * reactions and add a highlight; what a pick does is left to the subscriber.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions
{
    /// <summary>
    /// The seven emoji reaction buttons laid out inside a sheet (the in-layout form of
    /// PopupAvailableCustomReactionView). It highlights the current pick and raises
    /// ReactionSelected with the chosen kind.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.reactions.AvailableCustomReactionView")]
    public class AvailableCustomReactionView : ConstraintLayout
    {
        /// <summary>
        /// This is a public delegate field rather than an event, so any code holding the view can
        /// replace or invoke it; with no subscriber, a click does nothing.
        /// </summary>
        public EventHandler<ReactionClickedArgs> ReactionSelected;

        /// <summary>
        /// Null until InitValues is called; a click before that sends null reactions in its
        /// arguments.
        /// </summary>
        ReactionsViewModel _reactions;

        readonly Dictionary<PostAndCommentReactionTypeSdo, int> _buttonIds = new Dictionary<PostAndCommentReactionTypeSdo, int>
        {
            { PostAndCommentReactionTypeSdo.Love, Resource.Id.loveReaction },
            { PostAndCommentReactionTypeSdo.Laugh, Resource.Id.laughReaction },
            { PostAndCommentReactionTypeSdo.Sad, Resource.Id.sadReaction },
            { PostAndCommentReactionTypeSdo.Surprised, Resource.Id.surprisedReaction },
            { PostAndCommentReactionTypeSdo.ThumbsUp, Resource.Id.thumbsUpReaction },
            { PostAndCommentReactionTypeSdo.ThinkingFace, Resource.Id.thinkingReaction },
            { PostAndCommentReactionTypeSdo.ClappingHands, Resource.Id.clappingReaction },
        };

        /// <summary>
        /// Uses the same pairing as ReactionsHelper.GetReactionIcon.
        /// </summary>
        readonly Dictionary<PostAndCommentReactionTypeSdo, int> _drawables = new Dictionary<PostAndCommentReactionTypeSdo, int>
        {
            { PostAndCommentReactionTypeSdo.Love, Resource.Drawable.ic_reaction_love },
            { PostAndCommentReactionTypeSdo.Laugh, Resource.Drawable.ic_reaction_laugh },
            { PostAndCommentReactionTypeSdo.Sad, Resource.Drawable.ic_reaction_sad },
            { PostAndCommentReactionTypeSdo.Surprised, Resource.Drawable.ic_reaction_surprised },
            { PostAndCommentReactionTypeSdo.ThumbsUp, Resource.Drawable.ic_reaction_thumbs_up },
            { PostAndCommentReactionTypeSdo.ThinkingFace, Resource.Drawable.ic_reaction_thinking_face },
            { PostAndCommentReactionTypeSdo.ClappingHands, Resource.Drawable.ic_reaction_clapping },
        };

        public AvailableCustomReactionView(Context context) : base(context)
        {
            Initialize(context);
        }

        public AvailableCustomReactionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        /// <summary>
        /// The JNI constructor wraps an existing Java object and does not run Initialize, so it
        /// neither inflates the layout nor wires any click.
        /// </summary>
        protected AvailableCustomReactionView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        void Initialize(Context context)
        {
            // Passing attachToRoot as true puts the layout's views inside this view, which is why
            // FindViewById below can find them.
            LayoutInflater.From(context).Inflate(Resource.Layout.popup_available_custom_reactions, this, true);

            ThemeHelper.FormatReactionsLayout(FindViewById<ConstraintLayout>(Resource.Id.background));

            foreach (var entry in _buttonIds)
            {
                var button = FindViewById<ImageButton>(entry.Value);
                // A kind whose button the layout lacks is skipped, and its entries in both tables
                // go unused.
                if (button == null)
                    continue;

                var reactionType = entry.Key;
                button.SetImageDrawable(ContextCompat.GetDrawable(context, _drawables[reactionType]));
                // _reactions is read when the button is clicked, not when the handler is made, so
                // InitValues may be called after construction.
                button.Click += (sender, e) => ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, reactionType));
            }
        }

        /// <summary>
        /// Keeps the reactions a pick is reported against and highlights the current one.
        /// </summary>
        public void InitValues(ReactionsViewModel reactions)
        {
            _reactions = reactions;
            InitSelectedState(reactions);
        }

        /// <summary>
        /// Highlights the button of the user's current reaction; with none, no button is highlighted.
        /// </summary>
        public void InitSelectedState(ReactionsViewModel reactions)
        {
            if (reactions?.MyReactionType == null)
                return;

            // A kind is highlighted only when it is in _buttonIds and its button exists.
            if (_buttonIds.TryGetValue(reactions.MyReactionType.Value, out var id) && FindViewById<ImageButton>(id) is { } current)
            {
                ThemeHelper.FormatReactionBackground(current, 32);
            }
        }
    }
}
