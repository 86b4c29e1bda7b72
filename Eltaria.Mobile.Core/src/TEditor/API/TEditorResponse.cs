namespace Eltaria.Mobile.Core.TEditor.API
{
    /// <summary>
    /// What the rich-text editor gives back when it closes: whether the user saved, and the HTML
    /// (the edited text when saved, the text it was opened on otherwise).
    /// </summary>
    public class TEditorResponse
    {
        public bool IsSave { get; set; }

        public string HTML { get; set; }
    }
}
