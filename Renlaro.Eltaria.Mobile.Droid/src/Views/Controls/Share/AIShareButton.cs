using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Commands;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Share
{
    /// <summary>
    /// The share screens' button asking for a generated text. Its screen hands it the label and
    /// the command once; a tap runs the command, and the button stays disabled until an
    /// asynchronous command is done, so one tap asks once.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.share.AIShareButton")]
    public class AIShareButton : Button
    {
        private ICommand _command;

        public AIShareButton(Context context) : base(context)
        {
        }

        public AIShareButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AIShareButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AIShareButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void InitFromParent(string label, ICommand command)
        {
            Text = label;
            _command = command;
            Click -= OnButtonClick;
            Click += OnButtonClick;
        }

        private async void OnButtonClick(object sender, EventArgs e)
        {
            if (_command == null || !_command.CanExecute(null))
                return;

            if (_command is IMvxAsyncCommand asyncCommand)
            {
                Enabled = false;
                try
                {
                    await asyncCommand.ExecuteAsync();
                }
                finally
                {
                    Enabled = true;
                }
            }
            else
            {
                _command.Execute(null);
            }
        }
    }
}
