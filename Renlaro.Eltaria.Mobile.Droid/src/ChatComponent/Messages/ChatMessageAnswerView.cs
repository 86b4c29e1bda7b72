/*
 * Shows the preview of the message being replied to as a bindable layout. It inflates its content
 * on the first binding and applies the theme background and the reply text style. The owning
 * context must provide an MvvmCross layout inflater holder. The view model is cached while the
 * view is off-window and restored when it is attached again; on detach it is cached and the
 * binding context is cleared.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class ChatMessageAnswerView : ConstraintLayout, IMvxBindingContextOwner
    {
        public ChatMessageAnswerView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Construction fails at once for a context that cannot inflate through MvvmCross,
            // because the binding context needs its inflater holder.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a ChatMessageAnswerView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // Runs through DelayBind; the Content null check makes the inflation and styling
            // happen a single time, however often the data context changes.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    ViewModel.ToString();
                }
                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_chat_message_answer, this);

                    Content.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                    InitLayout();
                }
            });
        }

        protected ChatMessageAnswerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        private object _cachedDataContext;

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get
            {
                return AndroidBindingContext.DataContext;
            }
            set
            {
                // Before attachment, or after detachment, the value is only cached, and a data
                // context that is still set is cleared.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                }
                else
                {
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                        AndroidBindingContext.DataContext = null;
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // On an explicit dispose, the bindings are removed and the cached view model is
                // released, so the view no longer refers to it.
                this.ClearAllBindings();

                _cachedDataContext = null;
            }
            base.Dispose(disposing);
        }

        private bool _isAttachedToWindow;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;

            // The attached flag is set first, so this assignment reaches the binding context. The
            // cache is used only when no view model is currently set.
            if (_cachedDataContext is not null && ViewModel is null)
                ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // The view model is cached before it is cleared, and the clearing runs while the flag
            // is still true, so the cache keeps the value for the next attach.
            _cachedDataContext = ViewModel;
            ViewModel = null;

            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }

        private void InitLayout()
        {
            // Both labels get the reply foreground colour at size 12, the name in bold and the
            // text in normal weight. Neither lookup is null-checked, so the layout must contain
            // both ids.
            TextView txtPseudo = Content.FindViewById<TextView>(Resource.Id.lblPseudo);
            ThemeHelper.FormatViewText(txtPseudo, TypefaceStyle.Bold, 12);
            txtPseudo.SetTextColor(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());

            TextView txtContent = Content.FindViewById<TextView>(Resource.Id.lblContent);
            ThemeHelper.FormatViewText(txtContent, TypefaceStyle.Normal, 12);
            txtContent.SetTextColor(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());

            ImageView imgDelete = Content.FindViewById<ImageView>(Resource.Id.imgDelete);
        }
    }
}
