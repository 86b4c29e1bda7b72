/*
 * Pairs a requested moderation result type with a list of entries, each giving a name and the text
 * to moderate.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Moderation
{
    public class ModerateTextRequestSdo
    {
        public ModerationResultTypeSdo ModerationResultType { get; set; }
        public List<TextToModerateSdo> Texts { get; set; }
    }

    public class TextToModerateSdo
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }
}
