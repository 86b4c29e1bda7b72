namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Competition
{
    /// <summary>
    /// Requette ApiV2 d'activation Notification pour chaque competition personnelle
    /// </summary>
    public class CompetitionNotificationsRequestPcl
    {
        /// <summary>
        /// Nouvelle valeur d'activance des notifications Personnelles
        /// </summary>
        public bool Value { get; set; }
    }
}
