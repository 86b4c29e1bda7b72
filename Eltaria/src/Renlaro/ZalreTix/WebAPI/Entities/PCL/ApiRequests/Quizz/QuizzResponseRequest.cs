namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Quizz
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// The quizz response request.
    /// </summary>
    public class QuizzResponseRequest
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        [JsonProperty("potId")]
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the question identifier.
        /// </summary>
        [JsonProperty("qesId")]
        public Guid QesId { get; set; }

        /// <summary>
        /// Gets or sets the answer identifier.
        /// </summary>
        [JsonProperty("ansId")]
        public Guid AnsId { get; set; }
    }
}
