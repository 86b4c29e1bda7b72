/*
 * Wraps one page of items with a token string for the next page; Items starts null.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.MicrosoftTeams
{
    public class TeamsPageResultSdo<T>
    {
        public TeamsPageResultSdo()
        {
        }

        public List<T> Items { get; set; }

        public string NextPageToken { get; set; }
    }
}
