/*
 * Describes one answer option of a prognostic: its optional participant, long and short names,
 * user count, integer percentage, and IsMin and IsMax flags.
 */
using System;

namespace Eltaria.DataObject.Prognostic
{
    public class PrognosticAnswerSdo
    {
        public Guid? ParticipantId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public int Users { get; set; }
        public int Percent { get; set; }
        public bool IsMin { get; set; }
        public bool IsMax { get; set; }
        /// <summary>
        /// Copies every property into a new instance. All of them are value types or immutable
        /// strings, so the copy shares no mutable state with the source and can be changed on its
        /// own.
        /// </summary>
        public PrognosticAnswerSdo Clone()
        {
            return new PrognosticAnswerSdo
            {
                ParticipantId = ParticipantId,
                Name = Name,
                ShortName = ShortName,
                Users = Users,
                Percent = Percent,
                IsMin = IsMin,
                IsMax = IsMax
            };
        }
    }
}
