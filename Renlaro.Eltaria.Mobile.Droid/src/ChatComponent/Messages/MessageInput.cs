using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// The text input of the chat and of the comment lists: an edit text with a send button, an
    /// attachment button and a hold-to-record audio button. The send button is enabled once there
    /// is text (or, after UpdateSendBtnForMedias, media to send). A screen is told of a send, an
    /// attachment request and a recording either through the listeners or through the OnSubmit
    /// and OnAddAttachement handlers. Typing starts with the first change and stops once the text
    /// has not changed for TypingStopDelay milliseconds.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.MessageInput")]
    public class MessageInput : LinearLayout
    {
        public const int TypingStopDelay = 1500;

        public interface IInputListener
        {
            /// <summary>True when the input was taken, which clears the text.</summary>
            bool OnSubmit(ICharSequence input);
        }

        public interface ITypingListener
        {
            void OnStartTyping();

            void OnStopTyping();
        }

        public interface IAttachmentsListener
        {
            void OnAddAttachement();
        }

        public interface IRecordListener
        {
            void OnStartRecord();

            void OnSendRecord();

            void OnDeleteRecord();
        }

        /// <summary>Raised with the text when the send button is tapped; the text stays until ClearEditText.</summary>
        public EventHandler<ICharSequence> OnSubmit;

        /// <summary>Raised when the attachment button is tapped.</summary>
        public EventHandler OnAddAttachement;

        private EditText _messageInput;
        private ImageButton _messageSendButton;
        private ImageButton _attachmentButton;
        private ImageButton _audioButton;
        private MessageInputAudio _audioView;

        private IInputListener _inputListener;
        private ITypingListener _typingListener;
        private IAttachmentsListener _attachmentsListener;
        private IRecordListener _recordListener;

        private bool _isTyping;
        private int _typingChange;
        private bool _hasMedias;
        private bool _isRecording;

        public MessageInput(Context context) : base(context)
        {
            Init(context);
        }

        public MessageInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        public MessageInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init(context);
        }

        protected MessageInput(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void Init(Context context)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.view_message_input, this, true);

            _messageInput = FindViewById<EditText>(Resource.Id.messageInput);
            _messageSendButton = FindViewById<ImageButton>(Resource.Id.messageSendButton);
            _attachmentButton = FindViewById<ImageButton>(Resource.Id.attachmentButton);
            _audioButton = FindViewById<ImageButton>(Resource.Id.audioButton);
            _audioView = FindViewById<MessageInputAudio>(Resource.Id.messageInputAudio);

            _messageInput.TextChanged += OnInputTextChanged;
            _messageSendButton.Click += OnSendClick;
            _attachmentButton.Click += OnAttachmentClick;
            _audioButton.Touch += OnAudioTouch;

            _messageSendButton.Enabled = false;
            _audioView.Visibility = ViewStates.Gone;
        }

        public EditText GetInputEditText()
        {
            return _messageInput;
        }

        public ICharSequence GetInput()
        {
            return _messageInput.TextFormatted;
        }

        public void SetInputListener(IInputListener inputListener)
        {
            _inputListener = inputListener;
        }

        public void SetTypingListener(ITypingListener typingListener)
        {
            _typingListener = typingListener;
        }

        public void SetAttachmentsListener(IAttachmentsListener attachmentsListener)
        {
            _attachmentsListener = attachmentsListener;
        }

        public void SetRecordListener(IRecordListener recordListener)
        {
            _recordListener = recordListener;
        }

        public void ClearEditText()
        {
            _messageInput.Text = string.Empty;
        }

        /// <summary>
        /// Media waiting to be sent makes a send possible without text.
        /// </summary>
        public void UpdateSendBtnForMedias(bool hasMedias)
        {
            _hasMedias = hasMedias;
            UpdateSendButton();
        }

        public void Enable()
        {
            SetInputEnabled(true);
        }

        public void Disable()
        {
            SetInputEnabled(false);
        }

        public void ShowAudioButton()
        {
            _audioButton.Visibility = ViewStates.Visible;
        }

        public void HideAudioButton()
        {
            _audioButton.Visibility = ViewStates.Gone;
        }

        public void ShowImageButton()
        {
            _attachmentButton.Visibility = ViewStates.Visible;
        }

        public void HideImageButton()
        {
            _attachmentButton.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Lets go of the screen: no listener or handler is called afterwards.
        /// </summary>
        public void OnDestroyView()
        {
            _messageInput.TextChanged -= OnInputTextChanged;
            _messageSendButton.Click -= OnSendClick;
            _attachmentButton.Click -= OnAttachmentClick;
            _audioButton.Touch -= OnAudioTouch;
            _inputListener = null;
            _typingListener = null;
            _attachmentsListener = null;
            _recordListener = null;
            OnSubmit = null;
            OnAddAttachement = null;
        }

        private void SetInputEnabled(bool enabled)
        {
            _messageInput.Enabled = enabled;
            _attachmentButton.Enabled = enabled;
            _audioButton.Enabled = enabled;
            if (enabled)
                UpdateSendButton();
            else
                _messageSendButton.Enabled = false;
        }

        private void UpdateSendButton()
        {
            _messageSendButton.Enabled = _hasMedias || !string.IsNullOrWhiteSpace(_messageInput.Text);
        }

        private void OnInputTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateSendButton();

            if (!_isTyping)
            {
                _isTyping = true;
                _typingListener?.OnStartTyping();
            }

            // Only the last change's callback stops the typing.
            var change = ++_typingChange;
            PostDelayed(() =>
            {
                if (change != _typingChange || !_isTyping)
                    return;
                _isTyping = false;
                _typingListener?.OnStopTyping();
            }, TypingStopDelay);
        }

        private void OnSendClick(object sender, EventArgs e)
        {
            var input = _messageInput.TextFormatted;
            if (_inputListener != null && _inputListener.OnSubmit(input))
            {
                ClearEditText();
            }
            OnSubmit?.Invoke(this, input);
        }

        private void OnAttachmentClick(object sender, EventArgs e)
        {
            _attachmentsListener?.OnAddAttachement();
            OnAddAttachement?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Recording lasts as long as the audio button is held: let go on the button, it is sent;
        /// dragged off the button (or cancelled), it is deleted.
        /// </summary>
        private void OnAudioTouch(object sender, TouchEventArgs e)
        {
            e.Handled = true;
            switch (e.Event.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    _isRecording = true;
                    _messageInput.Visibility = ViewStates.Invisible;
                    _audioView.Visibility = ViewStates.Visible;
                    _audioView.Initialize();
                    _recordListener?.OnStartRecord();
                    break;

                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    if (!_isRecording)
                        return;
                    _isRecording = false;
                    var inside = e.Event.Action != MotionEventActions.Cancel
                                 && e.Event.GetX() >= 0 && e.Event.GetX() <= _audioButton.Width
                                 && e.Event.GetY() >= 0 && e.Event.GetY() <= _audioButton.Height;
                    _audioView.ClearRecord();
                    _audioView.Visibility = ViewStates.Gone;
                    _messageInput.Visibility = ViewStates.Visible;
                    if (inside)
                        _recordListener?.OnSendRecord();
                    else
                        _recordListener?.OnDeleteRecord();
                    break;
            }
        }
    }
}
