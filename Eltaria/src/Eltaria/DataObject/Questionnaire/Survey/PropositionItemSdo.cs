/*
 * A list entry for one survey proposition: the responder id, the title, a short image and whether
 * it was submitted.
 */
using System;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class PropositionItemSdo
    {
        public Guid ResponderId { get; set; }
        public string Title { get; set; }
        public string ImageShort { get; set; }
        public bool IsSubmit { get; set; }
    }
}
