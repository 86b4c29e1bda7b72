/*
 * Drives playback of an audio attachment inside a chat message through a single toggle,
 * DoStartPlaying. In AwaitingPlay it resolves the audio source, a download URL fetched from
 * ChatService once and cached in AudioUrl or else an in-memory DataStream on the parent's
 * FileInfos, and then hands itself to ChatPlayerClient.StartPlayer. In Paused it resumes, and in
 * any other state it pauses. This class itself sets MediaDuration only to its initial placeholder
 * and never assigns the waveform collections or PlayerState. Failures are logged and shown as an
 * error toast, and IsLoading is cleared in every path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.Mobile.Common.ClientExtensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class ChatAudioPlayerViewModel : MvxNotifyPropertyChanged
    {
        #region [ --------------- COMMANDS --------------- ]

        public IMvxAsyncCommand StartPlayingCommand
        {
            get
            {
                return new MvxAsyncCommand(() => DoStartPlaying());
            }
        }

        #endregion

        #region [ --------------- VARIABLES --------------- ]

        /// <summary>
        /// The owning message; DoStartPlaying reads its FileInfos to find the audio source.
        /// </summary>
        private OriginalMessageViewModel _parent;
        private string _mediaDuration;
        private List<float> _soundWaveData;
        private MvxObservableCollection<float> _playingSoundWaveData;
        private State _playerState;
        private string _audioUrl;
        private bool _isLoading;

        #endregion

        /// <summary>
        /// A new instance's PlayerState is Playing, the zero value, until something assigns it.
        /// </summary>
        public enum State
        {
            Playing = 0,
            Paused = 1,
            AwaitingPlay = 2,
        }

        #region [ --------------- CONSTRUCTOR --------------- ]

        public ChatAudioPlayerViewModel()
        {
            // Placeholder shown until a real duration is assigned.
            MediaDuration = "0:00";
        }

        #endregion

        #region [ --------------- PROPERTIES --------------- ]

        public OriginalMessageViewModel Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                SetProperty(ref _parent, value);
            }
        }

        public string MediaDuration
        {
            get
            {
                return _mediaDuration;
            }
            set
            {
                SetProperty(ref _mediaDuration, value);
            }
        }

        public List<float> SoundWaveData
        {
            get
            {
                return _soundWaveData;
            }
            set
            {
                SetProperty(ref _soundWaveData, value);
            }
        }

        public MvxObservableCollection<float> PlayingSoundWaveData
        {
            get
            {
                return _playingSoundWaveData;
            }
            set
            {
                SetProperty(ref _playingSoundWaveData, value);
            }
        }

        public State PlayerState
        {
            get
            {
                return _playerState;
            }
            set
            {
                SetProperty(ref _playerState, value);
            }
        }

        public string AudioUrl
        {
            get
            {
                return _audioUrl;
            }
            set
            {
                SetProperty(ref _audioUrl, value);
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                SetProperty(ref _isLoading, value);
            }
        }

        #endregion

        public async Task DoStartPlaying()
        {
            try
            {
                // Playback has not started yet, so a source must be resolved before the player is
                // started.
                if (PlayerState == State.AwaitingPlay)
                {
                    // Fetch audio if it wasn't downloaded yet
                    if (Parent.FileInfos != null && !string.IsNullOrEmpty(Parent.FileInfos.FileId))
                    {
                        // The URL is fetched only while AudioUrl is empty, so later plays of the
                        // same instance reuse the cached URL.
                        if (string.IsNullOrEmpty(AudioUrl))
                        {
                            // Shows a loading indicator during the network call; the finally block
                            // clears it again if the call throws.
                            IsLoading = true;
                            // Task.Run moves the request off the calling thread;
                            // CancellationToken.None means the request cannot be cancelled from
                            // here.
                            var result = await Task.Run(async () =>
                            {
                                return await ChatService.Instance.GetDocumentDownloadUrl(System.Threading.CancellationToken.None, Parent.FileInfos.FileId, true);
                            });
                            IsLoading = false;

                            if (result.IsSuccess())
                            {
                                this.AudioUrl = result.DocumentDownloadUrl;
                            }
                            else
                            {
                                XService.Instance.ToasterClient.DisplayToast(new MvxMsgToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, Common.Models.ToastMessaging.ToastDestination.FromInsideApp, MvxMsgToast.ToastLength.Short, ChatStrings.TxtAudioGenericError));
                                // Returning skips StartPlayer, so nothing plays without a URL;
                                // AudioUrl stays empty and the next tap tries again.
                                return;
                            }
                        }
                        
                        XService.Instance.ChatPlayerClient.StartPlayer(this);
                    }
                    else if (Parent.FileInfos != null && Parent.FileInfos.DataStream != null)
                    {
                        XService.Instance.ChatPlayerClient.StartPlayer(this);
                    }
                    else
                    {
                        var toast = new MvxMsgToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, Common.Models.ToastMessaging.ToastDestination.FromInsideApp, MvxMsgToast.ToastLength.Short, ChatStrings.TxtAudioFileNotFoundError);
                        XService.Instance.ToasterClient.DisplayToast(toast);
                    }

                    // Ends the AwaitingPlay path so it never falls through to the pause call
                    // below.
                    return;
                }

                if (PlayerState == State.Paused)
                {
                    XService.Instance.ChatPlayerClient.ResumePlayer(this);
                    return;
                }

                // Reached only in the Playing state, since the other two states returned above.
                XService.Instance.ChatPlayerClient.PausePlayer(this);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                var toast = new MvxMsgToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, Common.Models.ToastMessaging.ToastDestination.FromInsideApp, MvxMsgToast.ToastLength.Short, ChatStrings.TxtAudioGenericError);
                XService.Instance.ToasterClient.DisplayToast(toast);
            }
            finally
            {
                // Runs after every path, including the early returns and exceptions.
                IsLoading = false;
            }
        }
    }
}
