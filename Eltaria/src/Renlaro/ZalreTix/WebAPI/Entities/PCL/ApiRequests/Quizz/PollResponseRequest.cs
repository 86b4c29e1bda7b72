namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Quizz
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// The poll response request.
    /// </summary>
    public class PollResponseRequest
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
        /// Gets or sets the answer identifiers.
        /// </summary>
        [JsonProperty("ansIdList")]
        public string AnsIdList { get; set; }
    }
}
