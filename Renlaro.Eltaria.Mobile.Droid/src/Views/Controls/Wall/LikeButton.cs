/*
 * Builds the like action under a wall post and shows the user's reaction on it. The constructor
 * inflates the like layout through its own MvvmCross binding context, reads the orientation from
 * the XML attributes and styles the button from the theme. IsLiked carries the bound value, which
 * UpdateLike inspects for a ReactionsViewModel to choose between the reaction's icon and the plain
 * like icon. That value is parked in _cachedDataContext while the view is detached and handed back
 * on attach. InitViewV2 restyles the button with explicit colours and remembers the foreground
 * colour for later UpdateLike calls.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Bumptech.Glide;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.EmbeddedResources;
using IMvxInflater = MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.LikeButton")]
    public class LikeButton : RelativeLayout, IMvxBindingContextOwner
    {
        #region Constructors

        public LikeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The binding context below is built from the context's MvvmCross layout inflater, so
            // any other kind of context is refused at construction.
            if (!(context is IMvxInflater))
            {
                throw new Exception("The owning Context for a LikeButton must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxInflater) context);

            Content = AndroidBindingContext.BindingInflate(Resource.Layout.LikeControl, this);

            // Read before InitView, which depends on it for the container direction and label
            // margin.
            _orientation = this.ReadLikeButtonOrientation(context, attrs);

            InitView();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Keeps the bound value while the view is detached, until OnAttachedToWindow restores it.
        /// </summary>
        private object _cachedDataContext;
        private bool _isAttachedToWindow;
        private Orientation _orientation;
        /// <summary>
        /// Null until InitViewV2 runs; from then on UpdateLike tints the plain like icon with it,
        /// while reaction icons stay untinted.
        /// </summary>
        private Color? _foregroundColorV2;

        #endregion

        #region Protected properties

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        #endregion

        #region Protected constructors

        protected LikeButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Public properties

        [MvxSetToNullAfterBinding]
        public object IsLiked
        {
            get => AndroidBindingContext.DataContext;
            // Attached: the value goes straight to the binding context. Detached: it is only
            // cached and any current data context is cleared, to be applied when
            // OnAttachedToWindow runs.
            set
            {
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    return;
                }

                _cachedDataContext = value;
                if (AndroidBindingContext.DataContext != null)
                {
                    AndroidBindingContext.DataContext = null;
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            // The binding context is created once in the constructor and cannot be replaced.
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        #endregion

        #region Protected properties

        protected View Content { get; set; }

        #endregion

        #region Public Methods and Operators

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ClearAllBindings();
                _cachedDataContext = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            if (_cachedDataContext != null && IsLiked == null)
            {
                // Runs after the flag is set so the setter takes the attached path; the cache only
                // fills an empty data context.
                IsLiked = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            _cachedDataContext = IsLiked;
            // Done while _isAttachedToWindow is still true, so the setter clears the binding
            // context instead of overwriting the just-saved cache with null.
            IsLiked = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The second look of the social buttons: the icon on a round background of the given
        /// colour (transparent with a stroke when stroke is set), icon and label in the foreground
        /// colour. Colours are ARGB values.
        /// </summary>
        public void InitViewV2(int backgroundColor, int foregroundColor, bool stroke)
        {
            if (Content == null)
                return;

            // Stored before redrawing so that UpdateLike, here and in every later call, can tint
            // the like icon with it.
            _foregroundColorV2 = new Color(foregroundColor);

            Content.FindViewById<ImageView>(Resource.Id.img_icon)?.FormatSocialActionButtonCircleBackground(new Color(backgroundColor), new Color(foregroundColor), stroke);
            Content.FindViewById<TextView>(Resource.Id.lbl_description)?.SetTextColor(new Color(foregroundColor));

            // Redraws the icon so a reaction already shown keeps its own icon and the like icon
            // picks up the new tint.
            UpdateLike();
        }

        /// <summary>
        /// Shows the user's current reaction on the button, in its own colours, or else the like
        /// icon (tinted in the second look's colour once it is set).
        /// </summary>
        public void UpdateLike()
        {
            var mIcon = Content?.FindViewById<ImageView>(Resource.Id.img_icon);
            if (mIcon == null)
                return;

            // All three conditions must hold; a ReactionsViewModel with no reaction or no reaction
            // type, any other value and null all fall back to the like icon.
            if (IsLiked is ReactionsViewModel reactions && reactions.DidReact && reactions.MyReactionType != null)
            {
                // Any tint left from the like icon is removed so the reaction icon shows in its
                // own colours.
                mIcon.ClearColorFilter();
                mIcon.SetImageResource(reactions.MyReactionType.Value.GetReactionIcon());
            }
            else
            {
                mIcon.SetImageResource(Resource.Drawable.IcPostLike);
                if (_foregroundColorV2 != null)
                    mIcon.SetColorFilter(_foregroundColorV2.Value);
            }
        }

        private void InitView()
        {
            if (Content != null)
            {
                var linearLayout = Content.FindViewById<LinearLayout>(Resource.Id.social_button_container);
                linearLayout.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

                var mIcon = Content.FindViewById<ImageView>(Resource.Id.img_icon);
                if (mIcon != null)
                {
                    // Glide fills the icon with the like drawable at construction; UpdateLike
                    // later sets the icon directly with SetImageResource.
                    Glide.With(mIcon).Load(Resource.Drawable.IcPostLike).Into(mIcon);
                }

                var lblDescription = Content.FindViewById<TextView>(Resource.Id.lbl_description);
                if (lblDescription != null)
                {
                    lblDescription.Text = ShareControl.TxtLike;
                    ThemeHelper.FormatViewText(lblDescription);
                    lblDescription.SetTextColor(ThemeService.Instance.ActionLikeNotLikedColor.ToAndroidColor());
                }

                // Vertical leaves the label with no left margin; any other orientation lays the
                // container out horizontally with a 3 dp gap.
                if (_orientation == Orientation.Vertical)
                {
                    linearLayout.Orientation = Orientation.Vertical;

                    var layoutParams = (LinearLayout.LayoutParams) lblDescription.LayoutParameters;
                    layoutParams.LeftMargin = 0;
                    lblDescription.LayoutParameters = layoutParams;
                }
                else
                {
                    linearLayout.Orientation = Orientation.Horizontal;

                    var layoutParams = (LinearLayout.LayoutParams) lblDescription.LayoutParameters;
                    // 3 dp in pixels for the current density, truncated by the cast: density 3.0
                    // gives 9 px, density 1.5 gives 4.5, stored as 4.
                    layoutParams.LeftMargin = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 3f,
                        Content.Context.Resources.DisplayMetrics);
                    lblDescription.LayoutParameters = layoutParams;
                }
            }
        }

        #endregion
    }
}
