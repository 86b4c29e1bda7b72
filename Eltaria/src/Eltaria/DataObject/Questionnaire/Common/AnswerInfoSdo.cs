/*
 * Mutable property bag with no logic; each new instance gets its own random Guid Id, which the
 * public setter can replace.
 */
namespace Eltaria.DataObject.Questionnaire.Common
{
    public class AnswerInfoSdo
    {
        public System.Guid Id { get; set; } = System.Guid.NewGuid();
        public int Position { get; set; }
        public string Text { get; set; }
        public int NbUserAnswers { get; set; }
        public bool IsAddOptions { get; set; }
        public bool IsGoodAnswer { get; set; }
    }
}
