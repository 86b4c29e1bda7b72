/*
 * Builds the share action under a wall post. The constructor inflates the share layout through its
 * own MvvmCross binding context, reads the orientation from the XML attributes and styles the
 * button from the theme. The value bound to HasSocialActions becomes the data context of the
 * inflated bindings; it moves into _cachedDataContext on detach and back on attach, so the
 * bindings only hold it while the view is attached. InitViewV2 can later replace the theme colours
 * with explicit ones.
 */
using System;

using Android.Content;
using Android.Graphics;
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
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.ShareButton")]
    public class ShareButton : RelativeLayout, IMvxBindingContextOwner
    {
        #region Constructors

        public ShareButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The binding context below is built from the context's MvvmCross layout inflater, so
            // any other context is refused.
            if (!(context is IMvxInflater))
            {
                throw new Exception("The owning Context for a ShareButton must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxInflater) context);

            Content = AndroidBindingContext.BindingInflate(Resource.Layout.ShareControl, this);

            // Read before InitView, which uses it for the container direction and label margin.
            _orientation = this.ReadShareButtonOrientation(context, attrs);

            InitView();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Where the bound value waits while the view is detached.
        /// </summary>
        private object _cachedDataContext;
        private bool _isAttachedToWindow;
        private Orientation _orientation;

        #endregion

        #region Protected properties

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        #endregion

        #region Protected constructors

        protected ShareButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Public properties

        [MvxSetToNullAfterBinding]
        public object HasSocialActions
        {
            get => AndroidBindingContext.DataContext;
            set
            {
                // Attached: the value reaches the binding context immediately. Detached: it is
                // cached and any current data context is cleared, so it only takes effect once
                // OnAttachedToWindow runs.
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
            // The binding context is created once in the constructor; replacing it throws.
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
            if (_cachedDataContext != null && HasSocialActions == null)
            {
                // The flag is already true, so this assignment goes straight to the binding
                // context; the cache never overwrites a data context that is already set.
                HasSocialActions = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            _cachedDataContext = HasSocialActions;
            // The flag is cleared only after this line, so the setter clears the binding context
            // instead of wiping the value just saved into the cache.
            HasSocialActions = null;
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
            // Without an inflated layout there is no icon or label to restyle, so the call does
            // nothing.
            if (Content == null)
                return;

            // Both colours are ARGB ints turned into Color values; the label below takes the same
            // foreground colour as the icon.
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
                    // Glide is given the icon's context here, where the other social buttons pass
                    // the view itself.
                    Glide.With(mIcon.Context).Load(Resource.Drawable.IcPostShare).Into(mIcon);
                }

                var lblDescription = Content.FindViewById<TextView>(Resource.Id.lbl_description);
                if (lblDescription != null)
                {
                    lblDescription.Text = ShareControl.TxtShare;
                    ThemeHelper.FormatViewText(lblDescription);
                    lblDescription.SetTextColor(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());
                }

                // Vertical gives the label no left margin; any other orientation makes the
                // container horizontal with a 3 dp gap before the label.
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
                    // 3 dp converted with the display metrics and truncated by the cast: density
                    // 2.625 gives 7.875 px, stored as 7.
                    layoutParams.LeftMargin = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 3f,
                        Content.Context.Resources.DisplayMetrics);
                    lblDescription.LayoutParameters = layoutParams;
                }
            }
        }

        #endregion
    }
}
