namespace Eltaria.DataObject.Register
{
    /// <summary>
    /// Sign-up texts for the newsletter opt-in.
    /// </summary>
    public class RegisterNewslettersTextsSdo
    {
        public RegisterNewslettersTextsSdo()
        {

        }

        public string IsDailyEmailWantedLabel { get; set; }
        public string IsDailyNewPostsEmailWantedLabel { get; set; }
        public string OptInExplanation { get; set; }
    }
}
