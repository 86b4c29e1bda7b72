namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Requete de changement de recepient mode Kudos
    /// </summary>
    public class ChangeSingleRecipientModeRequestPcl
    {
        /// <summary>
        /// Toggle<para/>flue or not
        /// </summary>
        public bool SingleRecipient { get; set; }
    }
}
