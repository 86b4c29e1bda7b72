/*
 * Builds the send-to-chat action under a wall post. The constructor inflates its layout through
 * its own MvvmCross binding context, reads the orientation from the XML attributes and styles the
 * icon and the label in the theme's share-not-shared colour. The value bound to HasSocialActions
 * becomes the data context of the inflated bindings; it is moved into _cachedDataContext when the
 * view is detached and restored when it is attached again, so the bindings only hold it while the
 * view is on screen.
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
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.SendToChatButton")]
    public class SendToChatButton : RelativeLayout, IMvxBindingContextOwner
    {
        #region Constructors

        public SendToChatButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The binding context below is built from the context's MvvmCross layout inflater, so
            // construction fails for any other context.
            if (!(context is IMvxInflater))
            {
                throw new Exception("The owning Context for a ShareButton must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxInflater) context);

            Content = AndroidBindingContext.BindingInflate(Resource.Layout.ShareToChatControl, this);

            // Must precede InitView, which reads it to choose the container direction and label
            // margin.
            _orientation = this.ReadSendToChatButtonOrientation(context, attrs);

            InitView();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// The bound value kept aside while the view is detached.
        /// </summary>
        private object _cachedDataContext;
        private bool _isAttachedToWindow;
        private Orientation _orientation;

        #endregion

        #region Protected properties

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        #endregion

        #region Protected constructors

        protected SendToChatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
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
                // When attached, the binding context takes the value at once; otherwise the value
                // waits in the cache and the current data context is cleared until
                // OnAttachedToWindow restores it.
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
            // The binding context is fixed at construction; assigning a new one throws.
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
            // The flag is set first so the setter applies the value directly; the cache is only
            // used when no data context is set yet.
            if (_cachedDataContext != null && HasSocialActions == null)
            {
                HasSocialActions = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            _cachedDataContext = HasSocialActions;
            // The flag is still true here, so the setter clears the binding context rather than
            // replacing the saved cache with null.
            HasSocialActions = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        #endregion

        #region Methods

        private void InitView()
        {
            if (Content != null)
            {
                var linearLayout = Content.FindViewById<LinearLayout>(Resource.Id.social_button_container);
                linearLayout.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

                var mIcon = Content.FindViewById<ImageView>(Resource.Id.img_icon);
                if (mIcon != null)
                {
                    Glide.With(mIcon).Load(Resource.Drawable.IconSendSmall).Into(mIcon);
                    // Unlike the other social buttons, the icon itself is tinted here with the
                    // same theme colour as its label.
                    mIcon.SetColorFilter(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());
                }

                var lblDescription = Content.FindViewById<TextView>(Resource.Id.lbl_description);
                if (lblDescription != null)
                {
                    lblDescription.Text = ChatStrings.TxtChatShareLinkSendLabel;
                    ThemeHelper.FormatViewText(lblDescription);
                    lblDescription.SetTextColor(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());
                }

                // Vertical means no left margin on the label; otherwise the container runs
                // horizontally and the label gets a 3 dp gap.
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
                    // The 3 dp are scaled by the display density and truncated, e.g. density 2.0
                    // gives 6 px.
                    layoutParams.LeftMargin = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 3f,
                        Content.Context.Resources.DisplayMetrics);
                    lblDescription.LayoutParameters = layoutParams;
                }
            }
        }

        #endregion
    }
}
