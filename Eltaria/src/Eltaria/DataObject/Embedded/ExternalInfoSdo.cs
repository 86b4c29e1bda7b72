/*
 * Holds an external action to handle and its named string parameters.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Embedded
{
    public class ExternalInfoSdo
    {
        public HandledExternalAction ExternalAction { get; set; }
        public Dictionary<string, string> ExternalParameters { get; set; }
    }
}
