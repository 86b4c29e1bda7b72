/*
 * Classifies notification opt-in types through fixed membership lists and maps the types that
 * carry a message to their resource keys, throwing for any other type.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Company.Enumerations
{
    public static class OptInNotificationsTypeSdoExtensions
    {
        /// <summary>
        /// Builds a new list on each call and tests membership; any value outside the three listed,
        /// OptInActif included, returns false.
        /// </summary>
        public static bool IsCheckedByDefault(this OptInNotificationsTypeSdo opt)
        {
            return new List<OptInNotificationsTypeSdo>()
            {
                OptInNotificationsTypeSdo.OptInPassif,
                OptInNotificationsTypeSdo.OptOutPassif,
                OptInNotificationsTypeSdo.OptOutPassifWithNotification
            }.Contains(opt);
        }

        /// <summary>
        /// The two sets overlap without matching: OptInActif has a message but is not checked by
        /// default, while OptOutPassif is checked by default and has no message.
        /// </summary>
        public static bool HasMessage(this OptInNotificationsTypeSdo opt)
        {
            return new List<OptInNotificationsTypeSdo>()
            {
                OptInNotificationsTypeSdo.OptInActif,
                OptInNotificationsTypeSdo.OptInPassif,
                OptInNotificationsTypeSdo.OptOutPassifWithNotification
            }.Contains(opt);
        }

        /// <summary>
        /// Handles exactly the three types for which HasMessage is true; any other value reaches
        /// the default branch and throws, so call HasMessage first.
        /// </summary>
        public static string GetMessageKey(this OptInNotificationsTypeSdo optIn)
        {
            switch (optIn)
            {
                case OptInNotificationsTypeSdo.OptInActif:
                    return "ACCOUNT_CREATEACCOUNT_NOTICATIONSOPTIN_EXPLANATION_ACTIF";
                case OptInNotificationsTypeSdo.OptInPassif:
                    return "ACCOUNT_CREATEACCOUNT_NOTICATIONSOPTIN_EXPLANATION_PASSIF";
                case OptInNotificationsTypeSdo.OptOutPassifWithNotification:
                    return "ACCOUNT_CREATEACCOUNT_NOTICATIONSOPTIN_OPTOUTPASSIFNOTIFICATION";
                default:
                    throw new Exception("Pas de message prévu pour ce type.");
            }
        }
    }
}
