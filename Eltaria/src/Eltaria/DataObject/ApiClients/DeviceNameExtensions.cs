using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.ApiClients
{
    public static class DeviceNameExtensions
    {

        /// <summary>
        /// Returns false for non-mobile devices, for a blank version and for one Version cannot
        /// parse, so an unknown client never counts as older. Example: "2.3" against 2.3.0 is not
        /// lower, because Version treats the missing build part as -1, which sorts before 0.
        /// </summary>
        public static bool IsMobileVersionLowerThan(this DeviceName dn, string appVersion, Version maxVersion, bool equalIsOk)
        {
            if (!dn.IsMobile())
                return false;

            if (string.IsNullOrWhiteSpace(appVersion))
                return false;

            //helps to handle also tailing .0 and may avoid some of exceptions if needed
            if (!Version.TryParse(appVersion, out Version dtoAppVersion))
                return false;

            // Strict less-than; equalIsOk widens it to "<=".
            var diff = dtoAppVersion < maxVersion;
            if (equalIsOk)
                diff |= dtoAppVersion == maxVersion;

            return diff;
        }

        /// <summary>
        /// Same guards as IsMobileVersionLowerThan: non-mobile, blank or unparsable versions give
        /// false. With the default equalIsOk this is "&gt;=", so "3.1.0" passes a minimum of 3.1.0.
        /// </summary>
        public static bool IsMobileVersionGreaterThan(this DeviceName dn, string appVersion, Version minVersion, bool equalIsOk = true)
        {
            if (!dn.IsMobile())
                return false;

            if (string.IsNullOrWhiteSpace(appVersion))
                return false;

            //helps to handle also tailing .0 and may avoid some of exceptions if needed
            if (!Version.TryParse(appVersion, out Version dtoAppVersion))
                return false;

            var diff = dtoAppVersion > minVersion;

            if (equalIsOk) //equality is handled as indifferent, ">="
                diff |= dtoAppVersion == minVersion;

            return diff;
        }

        /// <summary>
        /// Teams counts as a web site only when includeTeams is set; the embedded hosts and App
        /// always count.
        /// </summary>
        public static bool IsWwwWebSite(this DeviceName dn, bool includeTeams = false)
        {
            if (includeTeams)
                if (dn == DeviceName.Teams)
                    return true;

            return (
                dn == DeviceName.App ||
                dn == DeviceName.SalesForce ||
                dn == DeviceName.SalesForce1 ||
                dn == DeviceName.SharePoint
                );
        }

        public static bool IsApp(this DeviceName dn)
        {
            return (dn == DeviceName.App);
        }

        /// <summary>
        /// ApiTester is counted as mobile, so version checks run for it, while IsRealUser excludes
        /// it.
        /// </summary>
        public static bool IsMobile(this DeviceName dn)
        {
            return (new List<DeviceName>() {
                DeviceName.WinPhone,
                DeviceName.Droid,
                DeviceName.Touch,
                DeviceName.ApiTester
            }).Contains(dn);
        }
        /// <summary>
        /// c'est le flag pour le comportement qu'on cherchait en 2016 déjà pour l'intégration dans les produits cibles tels que le SalesForce1, SharePoint,...
        /// c'est un comportement qui dépend de la plateforme dans laquelle la requête est produite.
        /// </summary>
        public static bool IsEmbedded(this DeviceName dn)
        {
            return (new List<DeviceName>() {
                DeviceName.SalesForce,
                DeviceName.SalesForce1,
                DeviceName.SharePoint
            }).Contains(dn);
        }

        /// <summary>
        /// toujours opérationnel en 2024 mais les connecteurs mobiles historiques ne le connaissaient pas,
        /// seule la toute dernière version branchée en 2024 le connait
        /// </summary>
        public static bool IsNewAndShortTokenAlwaysUsed(this DeviceName dn)
        {
            // Only App is in this list; every other device gives false.
            return (new List<DeviceName>() {
                DeviceName.App
            }).Contains(dn);
        }

        /// <summary>
        /// Worker, ApiTester and ConsoleApp are not real users; every other value, PublicApi
        /// included, is.
        /// </summary>
        public static bool IsRealUser(this DeviceName dn)
        {
            return (dn != DeviceName.Worker && dn != DeviceName.ApiTester && dn != DeviceName.ConsoleApp);
        }

        /// <summary>
        /// Only four devices get a custom label; the rest fall back to the enum member name, so
        /// renaming a member changes its displayed text.
        /// </summary>
        public static string DisplayName(this DeviceName dn)
        {
            switch (dn)
            {
                case DeviceName.Droid:
                    return "Android";
                case DeviceName.Touch:
                    return "iOS";
                case DeviceName.WinPhone:
                    return "WindowsPhone";
                case DeviceName.App:
                    return "AppWebsite";
                default:
                    return dn.ToString();
            }
        }

        /// <summary>
        /// To identify source of an api call and in case restrict it . Can be used to forbid PowerAutomate usage to some company or group or avoid using a function from PublicApi to , but allow the same function used between 2 internal app service.
        /// </summary>
        public static bool IsPublicApi(this DeviceName device)
        {
            // PowerAutomate is grouped with PublicApi, so one check covers both external callers.
            return device == DeviceName.PublicApi || device == DeviceName.PowerAutomate;
        }
    }
}
