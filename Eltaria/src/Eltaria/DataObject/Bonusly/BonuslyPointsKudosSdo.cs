/*
 * Reports a kudos points operation with its points, a message and a success flag.
 */
namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyPointsKudosSdo
    {
        public int BonuslyKudosPoints { get; set; }
        public string Message { get; set; }
        public bool Success { get; set; }
    }
}
