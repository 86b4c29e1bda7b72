/*
 * Playback states of a podcast; AwaitingPlay, being zero, is the default value.
 */
namespace Eltaria.Mobile.Core.ViewModels.Audio
{
    public enum PodcastStateEnum
    {
        AwaitingPlay,
        Playing,
        Paused,
    }
}
