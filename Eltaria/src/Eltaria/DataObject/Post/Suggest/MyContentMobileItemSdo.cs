/*
 * Item of a user's content list for mobile, with publish and status dates, last state and refusal
 * reason. The derived members marked JsonIgnore are left out of JSON.
 */
using Newtonsoft.Json;
using System;

namespace Eltaria.DataObject.Post.Suggest
{
    public class MyContentMobileItemSdo
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ContentLinkUrl { get; set; }
        public string ContentImageUrl { get; set; }
        public DateTime PublishDate { get; set; }
        public DateTime LastStatusDate { get; set; }
        public PostSocStateSdo LastStatusPostState { get; set; }
        public string RefusalReason { get; set; }

        /// <summary>
        /// Converts to the process's local time, treating an unspecified kind as UTC, then formats
        /// with the "g" short date and time pattern of the current culture.
        /// </summary>
        [JsonIgnore]
        public string LastStatusLocalDateString => this.LastStatusDate.ToLocalTime().ToString("g");

        [JsonIgnore]
        public string PublishLocalDateString => this.PublishDate.ToLocalTime().ToString("g");

        /// <summary>
        /// Only an item still waiting for validation can be canceled.
        /// </summary>
        [JsonIgnore]
        public bool CanBeCanceled => this.LastStatusPostState == PostSocStateSdo.waitingvalidation;

        [JsonIgnore]
        public bool IsPublished => this.LastStatusPostState == PostSocStateSdo.published;

        [JsonIgnore]
        public bool IsValidated => this.LastStatusPostState == PostSocStateSdo.validated;
    }
}
