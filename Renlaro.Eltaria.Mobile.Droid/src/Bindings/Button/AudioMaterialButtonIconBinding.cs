/*
 * Shows a pause icon on the Material button while the bound podcast state is Playing and a play
 * icon otherwise, so the button mirrors the playback state that the MvvmCross binding pushes into
 * SetValueImpl.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Audio;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Button
{
    internal class AudioMaterialButtonIconBinding : MvxAndroidTargetBinding<Google.Android.Material.Button.MaterialButton, PodcastStateEnum>
    {
        public AudioMaterialButtonIconBinding(global::Google.Android.Material.Button.MaterialButton target) : base(target)
        {
        }

        protected override void SetValueImpl(global::Google.Android.Material.Button.MaterialButton target, PodcastStateEnum value)
        {
            if (target != null)
            {
                switch (value)
                {
                    case PodcastStateEnum.Playing:
                        target.SetIconResource(Resource.Drawable.ic_btn_pause__media);
                        break;
                    // Every state other than Playing, including any enum value not listed here,
                    // falls back to the play icon.
                    default:
                        target.SetIconResource(Resource.Drawable.ic_btn_play_media);
                        break;
                }
            }
        }
    }
}
