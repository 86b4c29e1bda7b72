/*
 * The abstract base that gives every question result an id and a text.
 */
using System;

namespace Eltaria.DataObject.Questionnaire
{
    public abstract class QuestionnaireResultSdo
    {
        public Guid Id { get; set; }
        public string Text { get; set; }
    }

}
