/*
 * Form holding a list of SmcFormQuestionSdo; the list starts null.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Front
{
    public class SmcFormSdo
    {
        public List<SmcFormQuestionSdo> SmcFormQuestions { get; set; }
    }
}
