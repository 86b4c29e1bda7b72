/*
 * Picker callbacks: one reports a checked state, the other delivers the chosen items as a list of
 * Uris and a list of path strings.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Listener
{
	public interface IMediaOnCheckedListener {
        void OnCheck(bool isChecked);
    }

    public interface IMediaOnSelectedListener {
        void OnSelected(List<Android.Net.Uri> uriList, List<string> pathList);
    }
}
