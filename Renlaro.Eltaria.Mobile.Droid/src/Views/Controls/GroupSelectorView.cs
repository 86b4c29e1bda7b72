/*
 * A rounded, themed selector row that keeps its label text as the data context of its own
 * MvvmCross binding context. The constructor inflates the layout through that context and then
 * InitView finds the label and applies the theme colors. For that reason the context must
 * implement IMvxLayoutInflaterHolder, or construction throws. LabelText reaches the binding
 * context and the label only while the view is attached to a window. While the view is detached,
 * the value waits in _cachedDataContext, and the attach and detach overrides move it back and
 * forth.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.GroupSelectorView")]
    public class GroupSelectorView : RelativeLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the label text while the view is detached; null means no value is waiting to be
        /// restored.
        /// </summary>
        private string _cachedDataContext;
        private bool _isAttachedToWindow;
        private TextView _label;
        public GroupSelectorView(Context context, IAttributeSet attrs) : base(context, attrs) 
        {
            if (!(context is IMvxLayoutInflaterHolder)) throw new Exception("The owning Context for a LikeButton must implement LayoutInflater");
            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // Inflation has to come before InitView, because InitView looks up the label and the
            // icon among the inflated children.
            Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_group_selector, this);
            InitView();
        }

        /// <summary>
        /// This runtime-handle constructor neither creates AndroidBindingContext nor looks up the
        /// label.
        /// </summary>
        protected GroupSelectorView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer) 
        {

        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public string LabelText
        {
            get
            {
                // Reads back the data context. It returns null while the view is detached, because
                // the detached branch of the setter clears it.
                return AndroidBindingContext.DataContext as string;
            }
            set
            {
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    if (_label != null)
                    {
                        _label.Text = value;
                    }
                }
                else
                {
                    // Example: setting "Sales" before attach caches "Sales" and leaves the data
                    // context null. OnAttachedToWindow then finds LabelText null and replays
                    // "Sales" through the attached branch.
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                        AndroidBindingContext.DataContext = null;
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get { return AndroidBindingContext; }
            set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
        }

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
            // The flag is set before the cached value is replayed so that the setter takes the
            // attached branch. A value bound after attach wins, because the replay only happens
            // while LabelText is still null.
            _isAttachedToWindow = true;
            if (_cachedDataContext != null && LabelText == null)
                LabelText = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // The value is cached first, then cleared while the flag is still true, so the
            // attached branch runs and blanks the label too. The flag drops only after the base
            // call.
            _cachedDataContext = LabelText;
            LabelText = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        void InitView() 
        {
            _label = FindViewById<TextView>(Resource.Id.view_group_selector_text);
            // The initial colors come from the theme, and the border is shown.
            SetColors(ThemeService.Instance.ButtonsTextColor.ToAndroidColor(), ThemeService.Instance.ButtonsColor.ToAndroidColor(), true);
        }

        public void SetColors(Android.Graphics.Color textColor, Android.Graphics.Color backgroundColor, bool shouldShowBorder = false)
        {
            _label.SetTextColor(textColor);
            var image = FindViewById<ImageView>(Resource.Id.view_group_selector_icon);
            image.SetColorFilter(textColor);
            // Both branches use a corner radius of 15, and the border takes the theme's light
            // gray.
            if (shouldShowBorder)
                Background = ThemeHelper.GetRadiusCornerDrawableWithBorder(backgroundColor, ThemeService.Instance.ViewLightGrayColor.ToAndroidColor(), 15);
            else
                Background = ThemeHelper.GetRadiusCornerDrawable(backgroundColor, 15);
        }
    }
}
