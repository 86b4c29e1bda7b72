/*
 * Names the formatters a search request can pick; SearchRequestModelBinding uses None when no
 * formatter is set.
 */
using System.Runtime.Serialization;

namespace Eltaria.Search.Models.ModelBinding
{
    public enum Formatter
    {
        None,
        EltariaPost,
        Admin,
        SuggestedPost,
        WebEltariaSearchPost,
        MyContentPost,
        ChannelFiltersSdo
    }
}
