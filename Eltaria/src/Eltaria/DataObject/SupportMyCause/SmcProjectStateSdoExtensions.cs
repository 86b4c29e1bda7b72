/*
 * Classifies the states of a support-my-cause project through extension methods on
 * SmcProjectStateSdo. Each method either compares against one state or checks membership in a
 * static list or in the state-to-tile dictionary. HasNotif and GetTileType both read the same
 * dictionary, so a state gets a notification tile only once it is added there. The static lists
 * are shared by every caller, because readonly fixes only the reference and not the contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Post.PostSoc;

namespace Eltaria.DataObject.SupportMyCause;

public static class SmcProjectStateSdoExtensions
{
    /// <summary>
    /// Holds draft through archived but not deleted.
    /// </summary>
    public static readonly List<SmcProjectStateSdo> ActiveProjectStates = new List<SmcProjectStateSdo>
    {
        SmcProjectStateSdo.draft,
        SmcProjectStateSdo.planned,
        SmcProjectStateSdo.submit,
        SmcProjectStateSdo.select,
        SmcProjectStateSdo.vote,
        SmcProjectStateSdo.deliberate,
        SmcProjectStateSdo.ended,
        SmcProjectStateSdo.archived
    };

    /// <summary>
    /// Holds the same three states as CanUpdatePropositionProjectStates but is a separate list, so
    /// changing one leaves the other as it is.
    /// </summary>
    public static readonly List<SmcProjectStateSdo> AcceptProjectStates = new List<SmcProjectStateSdo>
    {
        SmcProjectStateSdo.submit,
        SmcProjectStateSdo.select,
        SmcProjectStateSdo.vote
    };

    public static readonly List<SmcProjectStateSdo> WinProjectStates = new List<SmcProjectStateSdo>
    {
        SmcProjectStateSdo.deliberate
    };

    public static readonly List<SmcProjectStateSdo> CanUpdatePropositionProjectStates = new List<SmcProjectStateSdo>
    {
        SmcProjectStateSdo.submit,
        SmcProjectStateSdo.select,
        SmcProjectStateSdo.vote
    };

    /// <summary>
    /// Only these five states have a tile, and ended maps to the winner tile. The submitted-reward
    /// tile is not here, because GetTileType picks it before it looks in this dictionary.
    /// </summary>
    public static readonly Dictionary<SmcProjectStateSdo, PscTileTypeSdo> _tileMapping =
        new Dictionary<SmcProjectStateSdo, PscTileTypeSdo>
        {
            { SmcProjectStateSdo.submit, PscTileTypeSdo.SmcSubmit },
            { SmcProjectStateSdo.select, PscTileTypeSdo.SmcSelect },
            { SmcProjectStateSdo.vote, PscTileTypeSdo.SmcVote },
            { SmcProjectStateSdo.deliberate, PscTileTypeSdo.SmcDeliberate },
            { SmcProjectStateSdo.ended, PscTileTypeSdo.SmcWinner }
        };

    public static bool CanVote(this SmcProjectStateSdo state)
    {
        return state == SmcProjectStateSdo.vote;
    }

    public static bool IsEnded(this SmcProjectStateSdo state)
    {
        return state == SmcProjectStateSdo.ended;
    }

    public static bool IsDeleted(this SmcProjectStateSdo state)
    {
        return state == SmcProjectStateSdo.deleted;
    }

    /// <summary>
    /// Reads only CanUpdatePropositionProjectStates, so editing AcceptProjectStates does not change
    /// the result.
    /// </summary>
    public static bool CanEditProposition(this SmcProjectStateSdo state)
    {
        return CanUpdatePropositionProjectStates.Contains(state);
    }

    public static bool HasNotif(this SmcProjectStateSdo state)
    {
        return _tileMapping.ContainsKey(state);
    }

    /// <summary>
    /// Example: submit with isSubmitted true gives SmcSubmitReward, submit with false gives
    /// SmcSubmit, and draft gives null whatever the flag is.
    /// </summary>
    public static PscTileTypeSdo? GetTileType(this SmcProjectStateSdo state, bool isSubmitted = false)
    {
        if (isSubmitted && state == SmcProjectStateSdo.submit)
        {
            return PscTileTypeSdo.SmcSubmitReward;
        }

        // Checks the key first because the indexer throws KeyNotFoundException for an unmapped
        // state.
        if (!_tileMapping.ContainsKey(state))
        {
            return null;
        }

        return _tileMapping[state];
    }

    /// <summary>
    /// Builds a new list on each call. It holds the same five states that have tiles in
    /// _tileMapping.
    /// </summary>
    public static bool IsVisibleOnFront(this SmcProjectStateSdo state)
    {
        return new List<SmcProjectStateSdo>
        {
            SmcProjectStateSdo.submit,
            SmcProjectStateSdo.select,
            SmcProjectStateSdo.vote,
            SmcProjectStateSdo.deliberate,
            SmcProjectStateSdo.ended
        }.Contains(state);
    }

    /// <summary>
    /// Only submit, select and vote give a key; for example, vote gives
    /// SMC_FRONT_HEABAR_TITLE_VOTE. Every other state gives an empty string.
    /// </summary>
    public static string GetFrontHeadbarTitleTradKey(this SmcProjectStateSdo state)
    {
        var frontTitleTradKey = "";
        if (state != SmcProjectStateSdo.draft && state != SmcProjectStateSdo.planned &&
            (state == SmcProjectStateSdo.submit || state == SmcProjectStateSdo.select || state == SmcProjectStateSdo.vote))
        {
            frontTitleTradKey = "SMC_FRONT_HEABAR_TITLE_" + state.ToString().ToUpperInvariant();
        }

        return frontTitleTradKey;
    }

    /// <summary>
    /// True for vote, deliberate, ended and submit; the result depends on the state alone.
    /// </summary>
    public static bool MobileTileHasCta(this SmcProjectStateSdo state, bool isSubmited)
    {
        return new List<SmcProjectStateSdo> {
            SmcProjectStateSdo.vote,
            SmcProjectStateSdo.deliberate,
            SmcProjectStateSdo.ended,
            SmcProjectStateSdo.submit,
        }.Contains(state);
    }
}
