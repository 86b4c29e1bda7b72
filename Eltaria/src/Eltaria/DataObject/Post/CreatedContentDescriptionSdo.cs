/*
 * Turns a stored content description into a share model for a target network. It chooses the
 * prefill text and blanks the title or text when that network's share preview does not show them.
 */
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.Post
{
    public class CreatedContentDescriptionSdo
    {
        public Guid PscId { get; set; }
        public string ImageUrlCrop { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string TweetText { get; set; }

        public CreatedContentShareDescriptionSdo ToShareModel(SocialNetworkNameSdo requestTargetedNetwork, string postPrefillTxt, bool disablePrefill, bool postHasUrl, bool isCommentPrefillText)
        {
            string prefillText;
            // Prefill is empty whenever it is disabled or no network is targeted, whatever the
            // other flags say.
            if (disablePrefill || requestTargetedNetwork == SocialNetworkNameSdo.none)
            {
                prefillText = "";
            }
            else
            {
                // The post-level prefill wins only when it is non-empty and flagged as comment
                // prefill; otherwise the content text is used.
                prefillText = !string.IsNullOrEmpty(postPrefillTxt) && isCommentPrefillText ? postPrefillTxt : this.Text;
            }

            return new CreatedContentShareDescriptionSdo
            {
                PscId = this.PscId,
                ImageUrlCrop = this.ImageUrlCrop,
                Title = requestTargetedNetwork.SharePreviewContainsTitle() ? this.Title : "",
                Text = requestTargetedNetwork.SharePreviewContainsDescription() ? this.Text : "",
                PrefillText = prefillText
            };
        }
    }
}
