/*
 * Four match kinds with no None member, so FootballTournament is 0 here but 1 in
 * CompetitionTypeSdo.
 */
namespace Eltaria.DataObject.Competition
{
    public enum MatchTypeSdo
    {
        FootballTournament,
        FootballChampionship,
        RugbyTournament,
        RugbyChampionship
    }
}
