/*
 * Contract for an app-wide audio player. Callers start, pause, resume, seek and clear playback,
 * and listeners follow progress and the current item through two events. The display flag, the
 * source view model type and the session state are held as settable properties.
 */
using System;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Logger;

namespace Eltaria.Mobile.Core.CrossPlugins.Audio
{
    public interface IGlobalPlayerClient
    {
        bool IsPlayerDisplayed { get; set; }
        Type ViewModelSourceType { get; set; }
        AudioSessionState State { get; set; }

        void StartPlayer(AudioFileViewModel viewModel, bool shouldStartImmediatly = true);
        void PausePlayer();
        void ResumePlayer();
        GlobalPlayerItem GetCurrentGlobalPlayerItem();
        GlobalPlayerItem GetCurrentGlobalPlayerLightItem();

        void SetProgress(double progress);

        void ClearPlayer();

        event EventHandler<double> ProgressUpdated;
        event EventHandler<GlobalPlayerItem> CurrentPlayingItemUpdated;

        void ForwardPlayer(int forwardTime);
        void BackwardPlayer(int backwardTime);
    }
}
