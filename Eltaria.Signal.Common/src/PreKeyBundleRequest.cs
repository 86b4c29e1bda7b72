/*
 * Request body carrying a list of prekey bundles in transfer form.
 */
using System.Collections.Generic;

namespace Eltaria.Signal.Common
{
    public class PreKeyBundleRequest
    {
        public List<PreKeyBundleSdo> Bundles { get; set; }
    }
}
