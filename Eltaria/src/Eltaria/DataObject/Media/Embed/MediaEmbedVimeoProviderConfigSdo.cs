/*
 * Holds transcript settings for three audiences (admin, user-generated and media drive content),
 * each with an on/off flag and a list of target language strings.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Media.Embed
{
    public class MediaEmbedVimeoProviderConfigSdo
    {
        public List<string> VimeoTranscriptTargetLangsAdmin { get; set; }
        public List<string> VimeoTranscriptTargetLangsUgc { get; set; }
        public List<string> VimeoTranscriptTargetLangsMediaDrive { get; set; }
        public bool TranscriptEnabledForAdmin { get; set; }
        public bool TranscriptEnabledForUgc { get; set; }
        public bool TranscriptEnabledForMediaDrive { get; set; }
    }
}
