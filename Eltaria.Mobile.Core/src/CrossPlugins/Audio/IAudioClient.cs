/*
 * Declares the audio contract used by the core: a global player started from a URI and filename, a
 * chat player driven by a chat audio view model, and recording whose finished data arrives through
 * RecordDataRecovered.
 */
using System;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.CrossPlugins.Audio
{
    public interface IAudioClient
    {
        Type ViewModelSourceType { get; set; }

        AudioSessionState State { get; set; }

        void StartGlobalPlayerAudio(string uri, string filename);

        void StartChatPlayerAudio(ChatAudioPlayerViewModel viewModel);

        void PauseChatPlayerAudio(ChatAudioPlayerViewModel viewModel);

        void ResumeChatPlayerAudio(ChatAudioPlayerViewModel viewModel);

        void ClearChatPlayer();

        void PauseGlobalPlayerAudio();

        void ResumeGlobalPlayerAudio();

        void StartRecording();

        void StopRecording();

        void DeleteRecording();

        /// <summary>
        /// A settable delegate property rather than an event, so assigning it replaces any previous
        /// handler instead of adding one.
        /// </summary>
        EventHandler<FileInfos> RecordDataRecovered { get; set; }
    }
}
