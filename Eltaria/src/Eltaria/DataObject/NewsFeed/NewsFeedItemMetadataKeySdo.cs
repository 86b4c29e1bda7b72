namespace Eltaria.DataObject.NewsFeed
{
    public enum NewsFeedItemMetadataKeySdo
    {
        /// <summary>
        /// Implicit numbering; append new keys at the end to keep existing values.
        /// </summary>
        PostSocType,
        PostSocSubType,
        AggregateCount, //count of differents GiveKudos actions aggregated on a single line
        IsVideo, //type of media for the Given Kudos item
        HeaderColor,
        TextColor,
        ButtonText,
        RecipientNames,
        KudosAttribution,
        Duration,
        IsAudio
    }
}
