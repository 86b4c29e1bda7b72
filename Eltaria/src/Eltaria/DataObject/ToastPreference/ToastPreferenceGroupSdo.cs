/*
 * Groups toast preferences under one text label with an integer position.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.ToastPreference;

public class ToastPreferenceGroupSdo
{
    public string Text { get; set; }

    public int Position { get; set; }

    public List<ToastPreferenceSdo> Preferences { get; set; }
}
