/*
 * Holds Azure video provider settings: target transcript languages for admin, UGC and media drive
 * uploads, flags enabling transcripts in each of those contexts, and flags for waiting on
 * transcripts or on all encodings for admin and UGC only. The lists have no default and stay null
 * until set.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System.Collections.Generic;

    public class MediaEmbedAzureVideoProviderConfigSdo
    {
        public MediaEmbedAzureVideoProviderConfigSdo()
        {
        }

        public List<string> AzureVideoTranscriptTargetLangsAdmin { get; set; }

        public List<string> AzureVideoTranscriptTargetLangsUgc { get; set; }

        public List<string> AzureVideoTranscriptTargetLangsMediaDrive { get; set; }

        public bool TranscriptEnabledForAdmin { get; set; }

        public bool TranscriptEnabledForUgc { get; set; }

        public bool WaitForTranscriptUgcEnabled { get; set; }

        public bool WaitForTranscriptAdminEnabled { get; set; }

        public bool TranscriptEnabledForMediaDrive { get; set; }

        public bool WaitForAllEncodingsUgcEnabled { get; set; }

        public bool WaitForAllEncodingsAdminEnabled { get; set; }
    }
}
