namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration
{
    /// <summary>
    /// Contains all the data required to start the registration process
    /// </summary>
    public class EmailRegistrationRequest
    {
        /// <summary>
        /// An email address
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// The Culture of the client represented as a string
        /// </summary>
        public string ClientCulture { get; set; }
    }
}
