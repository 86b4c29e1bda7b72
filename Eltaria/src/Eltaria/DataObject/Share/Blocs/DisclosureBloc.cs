/*
 * Disclosure block at position 4 holding an endorsement tag and an endorsement type, which is
 * serialized as its enum name.
 */
using Eltaria.DataObject.Company.Enumerations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Eltaria.DataObject.Share.Blocs
{
    public class DisclosureBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.Disclosure;

        public override int Position { get; protected set; } = 4;

        public string EndorsementTag { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public EndorsementTypeSdo EndorsementConfig { get; set; }
    }
}
