/*
 * Holds what an admin panel for embed media connectors is built from: the segmentation groups with
 * the selected group id, each provider connector configuration, flags for which private, public
 * and live providers are active, and switches for video sharing, user-made video, text tracks,
 * media drive, transcript translation and generated summaries. It is pure data: every member is a
 * plain auto-property with no default, so the lists, the language collection and VideoConfig stay
 * null until a caller fills them.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System;
    using System.Collections.Generic;
    using Language;
    using Eltaria.DataObject.UserGroup;

    public class AdminEmbedMediaConnectorsPanelConfigSdo
    {
        public AdminEmbedMediaConnectorsPanelConfigSdo()
        {
        }

        public List<SegmentationGroupSdo> ConfigGroups { get; set; }

        public Guid CurrentGroup { get; set; }

        public List<MediaEmbedProviderConnectorConfigSdo> MediaEmbedProviderConfigs { get; set; }

        public bool HasActivePrivateProviders { get; set; }

        public bool HasActivePublicProviders { get; set; }

        public bool HasLiveProviders { get; set; }

        public bool IsVideoOnlyShareableByNativeSharing { get; set; }

        public bool IsAzureVideoProviderShareableForPublicPosts { get; set; }

        public PlatformVideoConfigSdo VideoConfig { get; set; }

        public bool IsUgcVideoEnabled { get; set; }

        public bool VimeoCanManageTextTracks { get; set; }

        public bool IsMediaDriveEnabled { get; set; }

        public bool CanTranslate { get; set; }

        public ICollection<LanguageSdo> TranscriptCanBeTranslatedToLangs { get; set; }

        public bool IsGenerateContentWithOpenAIEnabled { get; set; }

        public bool EnableIAVideoAutoSummarizeTextTrackToDescriptionForAdmin { get; set; }

        public bool EnableIAVideoAutoSummarizeTextTrackToDescriptionForUGC { get; set; }
    }
}
