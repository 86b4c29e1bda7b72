/*
 * Hosts an inline comment editing panel whose layout is inflated through its own MvvmCross binding
 * context once a data context arrives, with a close button that runs the bound OnClose command.
 * The binding context holds the view model only while the view is attached to a window. Detaching
 * moves the view model into a private cache and clears the context, and reattaching puts it back.
 * Bindings therefore stay inactive while the view is off screen.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using System;
using System.Windows.Input;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.post.CommentEditView")]
    public class CommentEditView : AndroidX.ConstraintLayout.Widget.ConstraintLayout, IMvxBindingContextOwner
    {
        public CommentEditView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The inflater holder is needed to build the binding context on the next line, so any
            // other kind of context makes construction fail at once.
            if (context is not IMvxLayoutInflaterHolder) throw new Exception("The owning Context for a CommentEditView must implement LayoutInflater");

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            this.DelayBind(() =>
            {
                // DelayBind defers this until a data context is supplied. The null check keeps the
                // layout from being inflated a second time if the action runs again.
                if (Content is null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.fragment_post_detail_edit_comment, this);
                    Content.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                    InitLayout();
                }
            });
        }

        private void InitLayout()
        {
            // Setup close button
            var closeButton = Content.FindViewById<ImageView>(Resource.Id.fragment_post_detail_edit_comment_view_close);
            if (closeButton != null)
            {
                // Removing the handler before adding it leaves exactly one subscription, even if
                // InitLayout runs more than once on the same content.
                closeButton.Click -= CloseButton_Click;
                closeButton.Click += CloseButton_Click;
            }

            var editCommentTextView = Content.FindViewById<TextView>(Resource.Id.fragment_post_detail_edit_comment_view_textview);
            editCommentTextView.FormatViewText(TypefaceStyle.Normal, 15);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            OnClose?.Execute(null);
        }

        protected CommentEditView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View? Content { get; set; }

        [MvxSetToNullAfterBinding]
        public CommentViewModel? ViewModel
        {
            get => AndroidBindingContext.DataContext as CommentViewModel;
            set
            {
                // Before attachment the value is only cached and any current context is cleared,
                // so OnAttachedToWindow can apply the cached value later.
                if (_isAttachedToWindow)
                    AndroidBindingContext.DataContext = value;
                else
                {
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                        AndroidBindingContext.DataContext = null;
                }
            }
        }

        [MvxSetToNullAfterBinding]
        public ICommand? OnClose { get; set; }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings are released and the cached view model is dropped only on managed
                // disposal; the base call runs in both cases.
                this.ClearAllBindings();
                _cachedDataContext = null;
            }
            base.Dispose(disposing);
        }

        private CommentViewModel? _cachedDataContext;
        private bool _isAttachedToWindow;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            // The cached view model is restored only when nothing was assigned after attachment,
            // so a newer assignment is not overwritten.
            if (_cachedDataContext != null && ViewModel == null)
                ViewModel = _cachedDataContext;
        }

        protected override void OnDetachedFromWindow()
        {
            // Order matters here. The attached flag is still true, so setting ViewModel to null
            // clears the binding context directly. Clearing the flag first would send the null
            // into the setter's cache branch and overwrite the view model just saved.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }
    }
}
