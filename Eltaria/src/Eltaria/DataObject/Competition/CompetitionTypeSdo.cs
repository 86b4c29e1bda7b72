/*
 * Seven competition kinds; None is 0 and Question5 is 6.
 */
namespace Eltaria.DataObject.Competition
{
    public enum CompetitionTypeSdo
    {
        None,
        FootballTournament,
        FootballChampionship,
        RugbyTournament,
        RugbyChampionship,
        Question3,
        Question5
    }
}
