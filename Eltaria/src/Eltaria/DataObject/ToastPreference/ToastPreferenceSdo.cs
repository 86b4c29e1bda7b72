/*
 * Describes one toast preference: its text, its type, its on/off value, and flags for whether it
 * is editable and whether it is a Teams edit.
 */
namespace Eltaria.DataObject.ToastPreference
{
    public class ToastPreferenceSdo
    {
        public string Text { get; set; }

        public ToastPreferenceTypeSdo Type { get; set; }

        public bool Value { get; set; }

        public bool IsMsTeamsEdit { get; set; }

        public bool Editable { get; set; }

    }
}
