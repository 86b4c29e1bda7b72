/*
 * Contract for push registration with Azure Notification Hubs. It reads the device token, finds an
 * existing registration, detects a token change, cleans up, and registers or unregisters against a
 * given hub. It also offers parameterless Register, Unregister and UpdateTags entry points.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.Azure.NotificationHubs;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Alert;

namespace Eltaria.Mobile.Core.CrossPlugins.PushNotifications
{
    public interface INotificationHubClient
    {
        Task<string> GetDeviceToken();
        Task<RegistrationDescription> CheckExistingRegistration(NotificationHubClient notifHub, string deviceToken, RegistrationDescription registrationDescription, List<RegistrationDescription> registrations);
        Task<bool> CheckDeviceTokenChange(NotificationHubClient notifHub, string deviceToken, RegistrationDescription registrationDescription);
        Task CleanupRegistrations(NotificationHubClient notifHub, List<RegistrationDescription> registrations);
        Task<RegistrationDescription> Register(NotificationHubClient notifHub, RegistrationDescription registrationDescription, string deviceToken, List<RegistrationDescription> registrations);
        Task<bool> UnregisterHub(NotificationHubClient notifHub, RegistrationDescription registrationDescription, List<RegistrationDescription> registrations);
        /// <summary>
        /// Unlike UnregisterHub, this method takes no hub client, only the registration and the
        /// registration list.
        /// </summary>
        Task<bool> UnregisterWithNewHub(RegistrationDescription registrationDescription, List<RegistrationDescription> registrations);
        Task Unregister();
        Task Register();
        Task UpdateTags();
    }
}
