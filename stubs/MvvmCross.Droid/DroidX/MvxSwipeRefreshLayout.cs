// Stands in for MvvmCross's Android side (DroidX): a SwipeRefreshLayout whose pull-to-refresh runs
// RefreshCommand (if it can execute).
using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.SwipeRefreshLayout.Widget;

namespace MvvmCross.DroidX
{
    public class MvxSwipeRefreshLayout : SwipeRefreshLayout
    {
        public MvxSwipeRefreshLayout(Context context) : this(context, null)
        {
        }

        public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Refresh += HandleRefresh;
        }

        protected MvxSwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ICommand RefreshCommand { get; set; }

        private void HandleRefresh(object sender, EventArgs e)
        {
            var command = RefreshCommand;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }
    }
}
