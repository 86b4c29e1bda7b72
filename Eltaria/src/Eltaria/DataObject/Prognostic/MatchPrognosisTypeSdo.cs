/*
 * Match prognosis kinds, valued by position from Winner 0 to TwoWay 4.
 */
namespace Eltaria.DataObject.Prognostic
{
    public enum MatchPrognosisTypeSdo
    {
        Winner,
        Score,
        ExactThreeWay,
        Single,
        TwoWay
    }
}
