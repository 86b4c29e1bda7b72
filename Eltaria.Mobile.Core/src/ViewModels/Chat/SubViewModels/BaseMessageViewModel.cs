/*
 * Holds the bindable fields of one chat message for MvvmCross views: its identity, sender,
 * deletion details, send state and content parts such as text, image, file, audio, GIF and link
 * preview. Each settable property writes its backing field through SetProperty, which raises
 * PropertyChanged only when the new value differs from the stored one. Two getter-only properties
 * depend on other fields, so their notifications come from the setters they read: MessageState
 * drives SendingFailed and LinkPreview drives ContainsLink. The class has no methods of its own,
 * so all content reaches it through property setters after the parameterless constructor.
 */
using System;
using System.Drawing;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    /// <summary>
    /// Bindable state and content of one chat message. The Contains* flags are stored values set
    /// from outside, not worked out from Image, FileInfos or Text. ContainsLink is the only
    /// computed flag.
    /// </summary>
    public class BaseMessageViewModel : MvxNotifyPropertyChanged
    {
        #region [ --------------- VARIABLES --------------- ]

        /// <summary>
        /// Stays Guid.Empty until Id is assigned, since the constructor sets nothing.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// DeleterId, DeletionType and DeleterName are independent of MessageState: setting the
        /// state to Deleted does not fill them, and moving away from Deleted does not clear them.
        /// </summary>
        private Guid _deleterId;
        private ChatMessageDeletionTypeSdo _deletionType;
        private string _deleterName;
        /// <summary>
        /// Starts as Sent, the enum member with value 0, so a fresh instance reads as sent until
        /// MessageState is assigned.
        /// </summary>
        private State _messageState;
        private LinkPreviewViewModel _linkPreview;
        private IUser _user;
        private GifItemViewModel _gifViewModel;
        private bool _containsImage;
        private UploadImageViewModel _image;
        private Core.CrossPlugins.Files.FileInfos _fileInfos;
        private bool _containsFile;
        private bool _containsAudio;
        private string _text;
        private bool _containsLinkOnly;
        private bool _containsLinkFirstPosition;
        private bool _containsLinkLastPosition;

        #endregion

        /// <summary>
        /// Lifecycle of the message as the view shows it.
        /// </summary>
        public enum State
        {
            /// <summary>
            /// Sent must stay the first member, because value 0 is what a new instance's
            /// MessageState starts at; reordering would change that starting state.
            /// </summary>
            Sent,
            IsSending,
            Failed,
            Deleted
        }

        #region [ --------------- CONSTRUCTOR --------------- ]

        /// <summary>
        /// Leaves every field at its default: reference members null, all flags false, Id and
        /// DeleterId Guid.Empty.
        /// </summary>
        public BaseMessageViewModel()
        {
        }

        #endregion

        #region [ --------------- BINDINGS --------------- ]

        /// <summary>
        /// This has no setter or field, so its change notification comes from the LinkPreview
        /// setter.
        /// </summary>
        public bool ContainsLink
        {
            get
            {
                // Only null gives false; any assigned LinkPreview counts as a link, whatever it
                // holds.
                return LinkPreview != null;
            }
        }

        #endregion

        #region [ --------------- PROPERTIES --------------- ]

        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                SetProperty(ref _id, value);
            }
        }

        public Guid DeleterId
        {
            get
            {
                return _deleterId;
            }
            set
            {
                SetProperty(ref _deleterId, value);
            }
        }

        public ChatMessageDeletionTypeSdo DeletionType
        {
            get
            {
                return _deletionType;
            }
            set
            {
                SetProperty(ref _deletionType, value);
            }
        }

        public string DeleterName
        {
            get
            {
                return _deleterName;
            }
            set
            {
                SetProperty(ref _deleterName, value);
            }
        }

        public State MessageState
        {
            get
            {
                return _messageState;
            }
            set
            {
                // SetProperty returns false for an equal value, so SendingFailed is raised only on
                // a real change; for example, IsSending to Failed raises it once, and setting
                // Failed again raises nothing.
                if (SetProperty(ref _messageState, value))
                {
                    RaisePropertyChanged(() => SendingFailed);
                }
            }
        }

        /// <summary>
        /// Whether sending the message failed; it changes with MessageState.
        /// </summary>
        public bool SendingFailed => MessageState == State.Failed;

        public LinkPreviewViewModel LinkPreview
        {
            get
            {
                return _linkPreview;
            }
            set
            {
                SetProperty(ref _linkPreview, value);
                // Raised on every set, even when SetProperty found the value unchanged, so
                // bindings on ContainsLink re-read whenever LinkPreview is assigned.
                RaisePropertyChanged(() => ContainsLink);
            }
        }

        public IUser User
        {
            get
            {
                return _user;
            }
            set
            {
                SetProperty(ref _user, value);
            }
        }

        public GifItemViewModel GifViewModel
        {
            get
            {
                return _gifViewModel;
            }
            set
            {
                SetProperty(ref _gifViewModel, value);
            }
        }

        /// <summary>
        /// Assigning or clearing Image leaves this flag as it was, so the caller has to keep the
        /// two in step.
        /// </summary>
        public bool ContainsImage
        {
            get
            {
                return _containsImage;
            }
            set
            {
                SetProperty(ref _containsImage, value);
            }
        }

        public UploadImageViewModel Image
        {
            get
            {
                return _image;
            }
            set
            {
                SetProperty(ref _image, value);
            }
        }

        public Core.CrossPlugins.Files.FileInfos FileInfos
        {
            get
            {
                return _fileInfos;
            }
            set
            {
                SetProperty(ref _fileInfos, value);
            }
        }

        /// <summary>
        /// Likewise not tied to FileInfos; a null FileInfos can sit beside a true flag.
        /// </summary>
        public bool ContainsFile
        {
            get
            {
                return _containsFile;
            }
            set
            {
                SetProperty(ref _containsFile, value);
            }
        }

        public bool ContainsAudio
        {
            get
            {
                return _containsAudio;
            }
            set
            {
                SetProperty(ref _containsAudio, value);
            }
        }

        /// <summary>
        /// Setting Text updates neither LinkPreview nor any of the link flags below.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                SetProperty(ref _text, value);
            }
        }

        /// <summary>
        /// These three link flags are kept apart from LinkPreview and are not recomputed when it
        /// changes.
        /// </summary>
        public bool ContainsOnlyLink
        {
            get
            {
                return _containsLinkOnly;
            }
            set
            {
                SetProperty(ref _containsLinkOnly, value);
            }
        }

        /// <summary>
        /// No check stops ContainsOnlyLink, ContainsLinkFirstPosition and ContainsLinkLastPosition
        /// from all being true together, since each one is a separately stored value.
        /// </summary>
        public bool ContainsLinkFirstPosition
        {
            get
            {
                return _containsLinkFirstPosition;
            }
            set
            {
                SetProperty(ref _containsLinkFirstPosition, value);
            }
        }

        public bool ContainsLinkLastPosition
        {
            get
            {
                return _containsLinkLastPosition;
            }
            set
            {
                SetProperty(ref _containsLinkLastPosition, value);
            }
        }

        #endregion
    }
}
