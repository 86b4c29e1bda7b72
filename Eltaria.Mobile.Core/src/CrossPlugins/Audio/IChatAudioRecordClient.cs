/*
 * Declares the audio session states and two platform contracts for chat voice messages: a recorder
 * that moves through recording states and hands out the recorded file through a callback, and a
 * player driven per player view model.
 */
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using System;

namespace Eltaria.Mobile.Core.CrossPlugins.Audio
{
    public enum AudioSessionState
    {
        AwaitingPlay,
        Playing,
        Paused,
        Unknown,
        Error,
        Recording,
        Recorded,
        RecordDeleted
    }

    public interface IChatAudioRecordClient
    {
        Type ViewModelSourceType { get; set; }

        AudioSessionState State { get; set; }

        void StartRecording();
        void StopRecording();
        void DeleteRecording();

        /// <summary>
        /// A property of delegate type rather than an event, so assigning it replaces any handler
        /// set earlier.
        /// </summary>
        EventHandler<FileInfos> RecordDataRecovered { get; set; }
    }

    public interface IChatPlayerClient
    {
        Type ViewModelSourceType { get; set; }

        AudioSessionState State { get; set; }

        void StartPlayer(ChatAudioPlayerViewModel viewModel);
        void PausePlayer(ChatAudioPlayerViewModel viewModel);
        void ResumePlayer(ChatAudioPlayerViewModel viewModel);

        void ClearPlayer();
    }
}
