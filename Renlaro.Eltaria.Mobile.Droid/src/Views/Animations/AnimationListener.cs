/*
 * Adapts three optional C# delegates to Android's animation listener interface. A caller can react
 * to an animation's start, repeat and end without writing a subclass, and any delegate passed as
 * null is skipped.
 */
using System;
using Android.Views.Animations;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Animations
{
    /// <summary>
    /// Derives from Java.Lang.Object so that an instance can be handed to the Java side as a
    /// listener object.
    /// </summary>
    class AnimationListener : Java.Lang.Object, Animation.IAnimationListener
    {
        private Action _onStart;
        private Action _onRepeat;
        private Action _onEnd;

        public AnimationListener(Action onStart, Action onRepeat, Action onEnd)
        {
            _onStart = onStart;
            _onRepeat = onRepeat;
            _onEnd = onEnd;
        }
        public void OnAnimationEnd(Animation animation)
        {
            _onEnd?.Invoke();
        }

        public void OnAnimationRepeat(Animation animation)
        {
            _onRepeat?.Invoke();
        }

        public void OnAnimationStart(Animation animation)
        {
            _onStart?.Invoke();
        }
    }
}
