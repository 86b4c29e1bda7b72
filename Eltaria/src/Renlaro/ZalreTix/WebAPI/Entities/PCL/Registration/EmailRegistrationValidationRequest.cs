namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration
{
    /// <summary>
    /// Contains all the data required to start the registration process
    /// </summary>
    public class EmailRegistrationValidationRequest
    {
        /// <summary>
        /// An email address
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// A validation code received by the user
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The reception platform that generated the rest of the data being sent : 'mobile', 'desktop'
        /// </summary>
        public string Plaftorm { get; set; }
    }
}
