namespace Eltaria.DataObject.Challenges
{
    /// <summary>
    /// SDO d'un objectif au sein d'un challenge.
    /// </summary>
    public class ChallengeGoalSdo
    {
        /// <summary>
        /// Le type de l'objectif à atteindre.
        /// </summary>
        public ChallengeGoalTypeSdo Type { get; set; }

        /// <summary>
        /// Id du challenge pour lequel l'objectif est déclaré.
        /// </summary>
        public Guid ChallengeId { get; set; }

        /// <summary>
        /// Objectif à atteindre.
        /// </summary>
        public int Threshold { get; set; }

        /// <summary>
        /// Titre de l'objectif à atteindre.
        /// </summary>
        public string? Title { get; set; }
    }

    public static class ChallengeGoalTypeSdoExtensions
    {
        /// <summary>
        /// Returns the enum member name as it is, so renaming a member changes the archive output.
        /// </summary>
        public static string DisplayNameForGdprArchive(this ChallengeGoalTypeSdo goalType)
        {
            return goalType.ToString();
        }
    }
}
