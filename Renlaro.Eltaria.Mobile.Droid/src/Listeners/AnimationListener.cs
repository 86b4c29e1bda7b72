/*
 * Receives Android animation start, repeat and end callbacks and ignores each one, since all three
 * method bodies are empty.
 */
using Android.Views.Animations;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    public class AnimationListener : Java.Lang.Object, Animation.IAnimationListener
    {
        public void OnAnimationEnd(Animation animation)
        {
        }

        public void OnAnimationRepeat(Animation animation)
        {
        }

        public void OnAnimationStart(Animation animation)
        {
        }
    }

}
