/*
 * Holds the Android Intent of an external share, set only inside this assembly.
 */
using Android.Content;


namespace Renlaro.Eltaria.Mobile.Droid {
    public class CurrentShareMediaFromExternalParameters {
        public Intent Intent { get; internal set; }
    }

}
