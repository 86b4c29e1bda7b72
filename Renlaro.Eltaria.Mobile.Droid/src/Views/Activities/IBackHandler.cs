/*
 * Holds the current OldFragmentBase, which callers can read and replace.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    public interface IBackHandler
    {
        OldFragmentBase CurrentFragment { get; set; }
    }
}
