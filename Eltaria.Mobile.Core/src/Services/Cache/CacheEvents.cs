/*
 * Defines EventArgs payloads for data that arrives either from the cache or from a fresh fetch,
 * each with an IsFromCache flag. It also defines an event-args type that wraps a retrieval
 * exception, and a handler delegate signature for cached-data changes. Each payload holds values
 * set once in its constructor.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Competition;
using Eltaria.DataObject.Moblock;

namespace Eltaria.Mobile.Core.Services.Cache
{
    public class CacheEvents
    {
        /// <summary>
        /// Carries the exception raised while retrieving data to handlers. The readonly field is
        /// set only by the constructor.
        /// </summary>
        public class RetrieveDataExceptionEvent : EventArgs
        {
            public readonly Exception RetrieveDataException;

            public RetrieveDataExceptionEvent(Exception retrieveDataException)
            {
                RetrieveDataException = retrieveDataException;
            }
        }

        public delegate void CachedDataChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// IsFromCache lets a handler tell a cached block list from a fetched one. The list
        /// reference is stored as given, not copied, so later changes the sender makes to that list
        /// are visible to handlers.
        /// </summary>
        public class HomeBlocksUpdatedEvent : EventArgs
        {
            public readonly bool IsFromCache;
            public readonly IList<MoblockSdo> MoblocksList;

            public HomeBlocksUpdatedEvent(
                IList<MoblockSdo> moblocksList,
                bool isFromCache)
            {
                MoblocksList = moblocksList;
                IsFromCache = isFromCache;
            }
        }

        public class CompetitionLeaderboardUpdatedEvent : EventArgs
        {
            public readonly bool IsFromCache;
            public readonly CompetitionLeaderboardResponsePcl Leaderboard;

            public CompetitionLeaderboardUpdatedEvent(
                CompetitionLeaderboardResponsePcl leaderboard,
                bool isFromCache)
            {
                Leaderboard = leaderboard;
                IsFromCache = isFromCache;
            }
        }

        public class CompetitionMatchesUpdatedEvent : EventArgs
        {
            public readonly bool IsFromCache;
            public readonly CompetitionMatchesResponsePcl Matches;

            public CompetitionMatchesUpdatedEvent(
                CompetitionMatchesResponsePcl matches,
                bool isFromCache)
            {
                Matches = matches;
                IsFromCache = isFromCache;
            }
        }

        /// <summary>
        /// Same fields as HomeBlocksUpdatedEvent, but a separate type, so a handler can tell
        /// channel block updates from home block updates by type.
        /// </summary>
        public class ChannelBlocksUpdatedEvent : EventArgs
        {
            public readonly bool IsFromCache;
            public readonly IList<MoblockSdo> MoblocksList;

            public ChannelBlocksUpdatedEvent(
                IList<MoblockSdo> moblocksList,
                bool isFromCache)
            {
                MoblocksList = moblocksList;
                IsFromCache = isFromCache;
            }
        }
    }
}
