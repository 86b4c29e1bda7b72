/*
 * Identifies a match participant by id, names and image, and can copy itself.
 */
using System;

namespace Eltaria.DataObject.Competition
{
    public class ParticipantSdo
    {
        public Guid PatId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Image { get; set; }

        public ParticipantSdo Clone()
        {
            // All fields are value types or immutable strings, so this copy shares nothing
            // mutable.
            return new ParticipantSdo()
            {
                PatId = PatId,
                Name = Name,
                ShortName = ShortName,
                Image = Image
            };
        }
    }
}
