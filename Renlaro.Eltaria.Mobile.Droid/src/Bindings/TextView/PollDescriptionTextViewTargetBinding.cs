namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Shows the poll post's text as the call-to-action text does: cut to 400 characters at a
    /// word boundary, the view hidden when the text is blank.
    /// </summary>
    public class PollDescriptionTextViewTargetBinding : CtaTextViewTargetBinding
    {
        public PollDescriptionTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }
    }
}
