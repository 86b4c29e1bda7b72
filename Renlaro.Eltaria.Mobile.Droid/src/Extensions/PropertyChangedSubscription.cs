using System.ComponentModel;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class PropertyChangedSubscription
    {
        /// <summary>
        /// Takes the handler off the object it was on and puts it on next, so a view keeps one
        /// subscription to whichever object it shows. Either object may be null.
        /// </summary>
        public static void Move<T>(ref T subscribed, T next, PropertyChangedEventHandler handler) where T : class, INotifyPropertyChanged
        {
            if (subscribed != null)
                subscribed.PropertyChanged -= handler;
            subscribed = next;
            if (subscribed != null)
                subscribed.PropertyChanged += handler;
        }
    }
}
