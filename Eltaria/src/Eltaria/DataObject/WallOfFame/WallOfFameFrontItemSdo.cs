/*
 * Abstract base of wall-of-fame items sent to the front end. It holds the shared display fields,
 * the ranked users and the participant count, while each subclass supplies ItemType and UniqueKey.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.WallOfFame;

namespace Eltaria.DataObject.WallOfFame
{
    /// <summary>
    /// Json.NET needs this converter to choose a concrete subclass, because an abstract type can't
    /// be created directly.
    /// </summary>
    [JsonConverter(typeof(WallOfFameFrontItemSdoConverter))]
    public abstract class WallOfFameFrontItemSdo
    {
        public WallOfFameFrontItemSdo()
        {
        } 

        public abstract WallOfFameItemTypeSdo ItemType { get; }

        public string Name { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public int Position { get; set; }

        public List<WallOfFameUserSdo> Users { get; set; }
        public Int64 NbParticipants { get; set; }


        public string CustomNbWinText{ get; set; }

        public string CustomNbWinTextMany { get; set; }

        public abstract string UniqueKey { get; }

        /// <summary>
        /// Returns false unless overridden; only the leaderboard subclass overrides it.
        /// </summary>
        public virtual bool IsLeaderBoardExternalClick() => false;
    }
}
