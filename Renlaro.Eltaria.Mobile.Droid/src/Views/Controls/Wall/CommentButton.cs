/*
 * Builds the comment action shown under a wall post. The constructor inflates the comment layout
 * through its own MvvmCross binding context, reads the orientation from the XML attributes and
 * styles container, icon and label from the theme. The value bound to CommentsNumber becomes the
 * data context of the inflated layout's bindings. OnDetachedFromWindow and OnAttachedToWindow move
 * that value in and out of _cachedDataContext, so the bindings only hold it while the view is
 * attached. InitViewV2 can restyle the button afterwards with explicit colours.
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
using Eltaria.Mobile.EmbeddedResources;
using IMvxInflater = MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.CommentButton")]
    public class CommentButton : RelativeLayout, IMvxBindingContextOwner
    {
        #region Constructors

        public CommentButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The binding context below is built from the context's MvvmCross layout inflater, so
            // any other kind of context is refused at construction.
            if (!(context is IMvxInflater))
            {
                throw new Exception("The owning Context for a CommentButton must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxInflater) context);

            // Content is the root returned by the binding-aware inflation and the starting point
            // of every FindViewById in this class.
            Content = AndroidBindingContext.BindingInflate(Resource.Layout.CommentControl, this);

            // The orientation must be known before InitView runs, because InitView switches the
            // container direction and the label margin on it.
            _orientation = this.ReadCommentButtonOrientation(context, attrs);

            InitView();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Holds the bound value while the view is detached; OnAttachedToWindow hands it back to
        /// the binding context.
        /// </summary>
        private object _cachedDataContext;
        private bool _isAttachedToWindow;

        private Orientation _orientation;

        #endregion

        #region Protected properties

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        #endregion

        #region Protected constructors

        protected CommentButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Public properties

        [MvxSetToNullAfterBinding]
        public object CommentsNumber
        {
            get => AndroidBindingContext.DataContext;
            // While attached, the value goes straight to the binding context. While detached, it
            // is only kept in the cache and any current data context is cleared, so a value set
            // before attachment takes effect when OnAttachedToWindow runs.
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
            // The binding context is created once in the constructor; replacing it is refused with
            // an exception.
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
                // Bindings are cleared and the cached value dropped before the base dispose runs.
                this.ClearAllBindings();
                _cachedDataContext = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            // The flag is set first so the setter takes the attached path. The cache is only
            // restored when no data context is set yet, so an existing one is never overwritten.
            if (_cachedDataContext != null && CommentsNumber == null)
            {
                CommentsNumber = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            _cachedDataContext = CommentsNumber;
            // This runs while _isAttachedToWindow is still true, so the setter clears the binding
            // context directly; if the flag were cleared first, the setter would write null into
            // _cachedDataContext and the value just saved would be lost.
            CommentsNumber = null;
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

            Content.FindViewById<ImageView>(Resource.Id.img_icon)?.FormatSocialActionButtonCircleBackground(new Color(backgroundColor), new Color(foregroundColor), stroke);
            Content.FindViewById<TextView>(Resource.Id.lbl_description)?.SetTextColor(new Color(foregroundColor));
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
                    Glide.With(mIcon).Load(Resource.Drawable.IcConversations).Into(mIcon);
                }

                var lblDescription = Content.FindViewById<TextView>(Resource.Id.lbl_description);
                if (lblDescription != null)
                {
                    lblDescription.Text = ShareControl.TxtComment;
                    ThemeHelper.FormatViewText(lblDescription);
                    lblDescription.SetTextColor(ThemeService.Instance.ActionCommentNotCommentedColor.ToAndroidColor());
                }

                // Vertical stacks the container's children with no gap before the label; any other
                // orientation lays them out horizontally with a 3 dp left margin on the label.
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
                    // 3 dp is converted to pixels for the screen density and truncated by the
                    // cast, e.g. density 2.0 gives 6 px and density 2.625 gives 7.875, stored as
                    // 7.
                    layoutParams.LeftMargin = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 3f,
                        Content.Context.Resources.DisplayMetrics);
                    lblDescription.LayoutParameters = layoutParams;
                }
            }
        }

        #endregion
    }
}
