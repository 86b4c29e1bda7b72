/*
 * Supplies the bound values of the "replying to" banner from an OriginalMessageViewModel. Every
 * display value is computed on read from OriginalMessage, and the OriginalMessage setter raises a
 * change notification for each of them so the banner refreshes when the quoted message is swapped.
 * The sender getters and both private helpers dereference OriginalMessage, and the sender getters
 * also its User, without null checks. Closing is not handled here: DoClose only raises
 * OnCloseClicked for the owner to act on.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class ChatAnswerViewModel : MvxNotifyPropertyChanged
    {
        #region [ --------------- VIEWMODEL EVENTS --------------- ]

        /// <summary>
        /// Raised by DoClose with empty EventArgs; subscribers decide how to dismiss the banner.
        /// </summary>
        public event EventHandler OnCloseClicked;

        #endregion

        #region [ --------------- VIEW COMMANDS --------------- ]

        /// <summary>
        /// A new command object is built on every read of this property.
        /// </summary>
        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() => DoClose());
            }
        }

        #endregion

        #region [ --------------- BINDINGS --------------- ]

        public string OriginalMessageFileMimeType
        {
            get
            {
                return OriginalMessage.FileInfos?.MimeType;
            }
        }

        public string OriginalMessageFilename
        {
            get
            {
                return OriginalMessage.FileInfos?.Filename;
            }
        }

        public string AnswerToLabel
        {
            get
            {
                // The sender's first name is inserted into the localized reply format string.
                return string.Format(ChatStrings.TxtReplyingToSomeoneLabel, OriginalMessageSenderName);
            }
        }

        public Guid OriginalMessageSenderId
        {
            get
            {
                return OriginalMessage.User.Id;
            }
        }

        public string OriginalMessageSenderName
        {
            get
            {
                return OriginalMessage.User.Firstname;
            }
        }

        public string OriginalMessageText
        {
            get
            {
                return GetOriginalMessage();
            }
        }

        public string OriginalMessageImage
        {
            get
            {
                return GetOriginalMessageImage();
            }
        }
        #endregion

        #region [ --------------- VARIABLES --------------- ]

        private OriginalMessageViewModel _originalMessage;

        #endregion

        #region [ --------------- CONSTRUCTOR --------------- ]

        public ChatAnswerViewModel(OriginalMessageViewModel originalMessage)
        {
            OriginalMessage = originalMessage;
        }

        #endregion

        #region [ --------------- PROPERTIES --------------- ]

        public OriginalMessageViewModel OriginalMessage
        {
            get
            {
                return _originalMessage;
            }
            set
            {
                // Every computed binding depends on OriginalMessage, so each one is notified after
                // it changes.
                SetProperty(ref _originalMessage, value);
                RaisePropertyChanged(() => OriginalMessageSenderId);
                RaisePropertyChanged(() => OriginalMessageSenderName);
                RaisePropertyChanged(() => OriginalMessageText);
                RaisePropertyChanged(() => OriginalMessageImage);
                RaisePropertyChanged(() => AnswerToLabel);
                RaisePropertyChanged(() => OriginalMessageFileMimeType);
                RaisePropertyChanged(() => OriginalMessageFilename);
            }
        }

        #endregion

        #region [ --------------- PRIVATE METHODS --------------- ]

        /// <summary>
        /// Order of preference: non-blank text; else the image hint label for an image or GIF; else
        /// the file name; else a non-blank link; else the raw text, which is then null or blank. A
        /// GIF-only message therefore shows the hint label, not the GIF URL.
        /// </summary>
        private string GetOriginalMessage()
        {
            if (OriginalMessage.Text.IsNullOrWhiteSpace())
            {
                if (OriginalMessage.Image != null || OriginalMessage.GifViewModel != null)
                {
                    return ChatStrings.TxtAnswerImageHintLabel;
                }
                else if (OriginalMessage.ContainsFile)
                {
                    return OriginalMessage.FileInfos.Filename;
                }
                else if (OriginalMessage.LinkPreview != null && OriginalMessage.LinkPreview.Link.IsNotNullOrWhiteSpace())
                {
                    return OriginalMessage.LinkPreview.Link;
                }
                else
                {
                    return OriginalMessage.Text;
                }
            }
            else
            {
                return OriginalMessage.Text;
            }
        }

        /// <summary>
        /// Picks the thumbnail source: the Image's value when an image exists; otherwise the GIF
        /// URL, unless there is no GIF or the message also contains a file, in which case an empty
        /// string is returned.
        /// </summary>
        private string GetOriginalMessageImage()
        {
            if (OriginalMessage.Image == null)
            {
                if (OriginalMessage.GifViewModel == null) return string.Empty;
                if (OriginalMessage.ContainsFile) return string.Empty;

                return OriginalMessage.GifViewModel.GifUrl;
            }
            
            // The "as" cast yields null when the stored image value is not a string.
            return OriginalMessage.Image.Image as string;
        }

        #endregion

        public void DoClose()
        {
            OnCloseClicked?.Invoke(this, new EventArgs());
        }
    }
}
