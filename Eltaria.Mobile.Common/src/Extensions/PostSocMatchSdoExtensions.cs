/*
 * Builds the texts shown on a match post: header, score or kick-off time, prognosis deadline and
 * count, and countdowns. Every method compares stored dates with DateTime.UtcNow, so the result
 * depends on the clock. A match has a result set, has started without one (begin date reached), or
 * has not started. Countdowns show minutes under an hour, hours under a day and days otherwise,
 * each rounded.
 */
using System;
using Eltaria.DataObject.Competition;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class PostSocMatchSdoExtensions
    {
        public static string GetHeaderLabel(this PostSocMatchSdo match)
        {
            // A set result skips both no-result checks and falls through to the score.
            if (!match.IsMatchResultSet && match.Match.BeginDate <= DateTime.UtcNow)
            {
                return CompetitionStrings.TxtMatchInProgressLabel.ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
            }
            if (!match.IsMatchResultSet && match.Match.BeginDate > DateTime.UtcNow)
            {
                var matchBeginDate = match.Match.BeginDate;
                // ToLocalTime treats an Unspecified date as UTC and leaves a Local date unchanged.
                matchBeginDate = matchBeginDate.ToLocalTime();

                return matchBeginDate.ToString("ddd. dd/MM - HH:mm", System.Globalization.CultureInfo.CurrentUICulture);
            }
            if (match.IsMatchResultSet)
            {
                // Entries 0 and 1 are the two sides. Here their Participation must be present,
                // whereas GetScoreLabel falls back to 0.
                return $"{match.Participants[0].Participation.Score} - {match.Participants[1].Participation.Score}";
            }

            return string.Empty;

        }

        public static string GetScoreLabel(this PostSocMatchSdo match)
        {
            // Started or finished matches show the score, with a missing Participation read as 0.
            // A match that has not started shows its local kick-off time in the current culture's
            // short time format.
            if (match.IsMatchResultSet || (!match.IsMatchResultSet && match.Match.BeginDate <= DateTime.UtcNow))
                return $"{match.Participants[0].Participation?.Score ?? 0} - {match.Participants[1].Participation?.Score ?? 0}";
            var matchBeginDate = match.Match.BeginDate;
            matchBeginDate = matchBeginDate.ToLocalTime();
            return matchBeginDate.ToString("t", System.Globalization.CultureInfo.CurrentCulture);
        }

        public static string GetPrognosisEndingInLabel(this PostSocMatchSdo match)
        {
            var diff = match.MaxPrognosisDate - DateTime.UtcNow;
            // Under a day the remaining time is shown in rounded hours, otherwise in rounded days,
            // both with the plural label. Math.Round rounds halves to even, so 0.75 days shows as
            // 18 hours and 2.5 days as 2 days.
            if (diff.TotalDays < 1)
            {
                return string.Format(CompetitionStrings.TxtPrognosisEndingInLabel,$"{Math.Round(diff.TotalHours)} {Ui.HoursLabel}");
            }
            return string.Format(CompetitionStrings.TxtPrognosisEndingInLabel,$"{Math.Round(diff.TotalDays)} {Ui.DaysLabel}");
        }

        public static string GetPrognosisNumberLabel(this PostSocMatchSdo match)
        {
            var answers = match.PrognosisAnswers;
            // When a draw is possible, the first three answers are summed, otherwise only the
            // first two.
            var useNonDrawLabels = match.Match.IsDrawPossible;
            int nbUsers;
            if (useNonDrawLabels)
            {
                nbUsers = answers[0].Users + answers[1].Users + answers[2].Users;
            }
            else
            {
                nbUsers = answers[0].Users + answers[1].Users;
            }

            // Both 0 and 1 take the singular label; 2 and above take the plural.
            if (nbUsers <= 1)
            {
                return $"{nbUsers} {CompetitionStrings.TxtPrognosisNumberLabel}";
            }
            return $"{nbUsers} {CompetitionStrings.TxtPrognosisNumberPluralLabel}";
        }

        /// <summary>
        /// The first check that holds wins. The order is: in progress, then a kick-off countdown
        /// while prognoses are allowed, then the outcome of the user's prognosis once the result is
        /// set, then a countdown to prognoses opening, otherwise empty.
        /// </summary>
        public static string GetPrognosisTileHeaderLabel(this PostSocMatchSdo match)
        {
            if (!match.IsMatchResultSet && match.Match.BeginDate <= DateTime.UtcNow)
            {
                return CompetitionStrings.TxtMatchInProgressLabel;
            }
            if (!match.IsMatchResultSet && match.Match.BeginDate > DateTime.UtcNow && match.IsPrognosticable && DateTime.UtcNow < match.Match.BeginDate)
            {
                var diff = match.Match.BeginDate - DateTime.UtcNow;
                // Each unit's singular or plural choice uses that unit's own rounded value. So
                // 1h20 prints "1" with the singular hour label, and 1h40 prints "2" with the
                // plural.
                var minutesLabel = Math.Round(diff.TotalMinutes) == 1 ? Ui.MinuteLabel : Ui.MinutesLabel;
                var hoursLabel = Math.Round(diff.TotalHours) == 1 ? Ui.HourLabel : Ui.HoursLabel;
                var daysLabel = Math.Round(diff.TotalDays) == 1 ? Ui.DayLabel : Ui.DaysLabel;
                // Example: 45 minutes shows "45 minutes", and 23.6 hours is under a day but shows
                // "24 hours".
                if (diff.TotalDays < 1)
                {
                    if (diff.TotalHours < 1)
                    {
                        return string.Format(CompetitionStrings.TxtMatchBeginningInLabel, $"{Math.Round(diff.TotalMinutes)} {minutesLabel}");
                    }
                    return string.Format(CompetitionStrings.TxtMatchBeginningInLabel, $"{Math.Round(diff.TotalHours)} {hoursLabel}");
                }
                return string.Format(CompetitionStrings.TxtMatchBeginningInLabel, $"{Math.Round(diff.TotalDays)} {daysLabel}");
            }
            if (match.IsMatchResultSet)
            {
                // A null or empty prognosis gives the plain match-over text. A good prognosis adds
                // PointsEarned through the points format string.
                if (match.MyPrognosis == null || match.MyPrognosis.Count == 0)
                {
                    return CompetitionStrings.TxtMatchOverLabel;
                }
                if (!match.IsMyPrognosisGood)
                {
                    return $"{CompetitionStrings.TxtTooBadLabel} {CompetitionStrings.TxtWrongPrognosisLabel} ";
                }
                return $"{CompetitionStrings.TxtCongratsLabel} {string.Format(CompetitionStrings.TxtGoodPrognosisPointsLabel, match.PointsEarned)}";
            }
            // This check is reached only before kick-off, with no result and IsPrognosticable
            // false.
            if (match.Match.MinPronoDate > DateTime.UtcNow)
            {
                var diff = match.Match.MinPronoDate - DateTime.UtcNow;
                var minutesLabel = Math.Round(diff.TotalMinutes) == 1 ? Ui.MinuteLabel : Ui.MinutesLabel;
                var hoursLabel = Math.Round(diff.TotalHours) == 1 ? Ui.HourLabel : Ui.HoursLabel;
                var daysLabel = Math.Round(diff.TotalDays) == 1 ? Ui.DayLabel : Ui.DaysLabel;
                if (diff.TotalDays < 1)
                {
                    if (diff.TotalHours < 1)
                    {
                        return string.Format(CompetitionStrings.TxtPrognosisesOpenInLabel, $"{Math.Round(diff.TotalMinutes)} {minutesLabel}");
                    }
                    return string.Format(CompetitionStrings.TxtPrognosisesOpenInLabel, $"{Math.Round(diff.TotalHours)} {hoursLabel}");
                }
                return string.Format(CompetitionStrings.TxtPrognosisesOpenInLabel, $"{Math.Round(diff.TotalDays)} {daysLabel}");
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the tile header's kick-off countdown with no state checks, so the caller decides
        /// when it applies.
        /// </summary>
        public static string GetMatchStartsInLabel(this PostSocMatchSdo match)
        {
            var diff = match.Match.BeginDate - DateTime.UtcNow;
            var minutesLabel = Math.Round(diff.TotalMinutes) == 1 ? Ui.MinuteLabel : Ui.MinutesLabel;
            var hoursLabel = Math.Round(diff.TotalHours) == 1 ? Ui.HourLabel : Ui.HoursLabel;
            var daysLabel = Math.Round(diff.TotalDays) == 1 ? Ui.DayLabel : Ui.DaysLabel;
            if (diff.TotalDays < 1)
            {
                if (diff.TotalHours < 1)
                {
                    return string.Format(CompetitionStrings.TxtMatchBeginningInLabel, $"{Math.Round(diff.TotalMinutes)} {minutesLabel}");
                }
                return string.Format(CompetitionStrings.TxtMatchBeginningInLabel, $"{Math.Round(diff.TotalHours)} {hoursLabel}");
            }
            return string.Format(CompetitionStrings.TxtMatchBeginningInLabel, $"{Math.Round(diff.TotalDays)} {daysLabel}");
        }

        /// <summary>
        /// Uses the tile header's prognoses-opening countdown, based on MinPronoDate, with no state
        /// checks.
        /// </summary>
        public static string GetPrognosisesStartInLabel(this PostSocMatchSdo match)
        {
            var diff = match.Match.MinPronoDate - DateTime.UtcNow;
            var minutesLabel = Math.Round(diff.TotalMinutes) == 1 ? Ui.MinuteLabel : Ui.MinutesLabel;
            var hoursLabel = Math.Round(diff.TotalHours) == 1 ? Ui.HourLabel : Ui.HoursLabel;
            var daysLabel = Math.Round(diff.TotalDays) == 1 ? Ui.DayLabel : Ui.DaysLabel;
            if (diff.TotalDays < 1)
            {
                if (diff.TotalHours < 1)
                {
                    return string.Format(CompetitionStrings.TxtPrognosisesOpenInLabel, $"{Math.Round(diff.TotalMinutes)} {minutesLabel}");
                }
                return string.Format(CompetitionStrings.TxtPrognosisesOpenInLabel, $"{Math.Round(diff.TotalHours)} {hoursLabel}");
            }
            return string.Format(CompetitionStrings.TxtPrognosisesOpenInLabel, $"{Math.Round(diff.TotalDays)} {daysLabel}");
        }

        /// <summary>
        /// Gives the same outcomes as the tile header after a result, but joined with " - " and
        /// without the points. Before a result it returns an empty string.
        /// </summary>
        public static string GetMatchOverLabel(this PostSocMatchSdo match)
        {
            if (match.IsMatchResultSet)
            {
                if (match.MyPrognosis == null || match.MyPrognosis.Count == 0)
                {
                    return CompetitionStrings.TxtMatchOverLabel;
                }
                if (!match.IsMyPrognosisGood)
                {
                    return $"{CompetitionStrings.TxtTooBadLabel} - {CompetitionStrings.TxtWrongPrognosisLabel} ";
                }
                return $"{CompetitionStrings.TxtCongratsLabel} - {CompetitionStrings.TxtGoodPrognosisLabel}";
            }
            return string.Empty;
        }
    }
}
