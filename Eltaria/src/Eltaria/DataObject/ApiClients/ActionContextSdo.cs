/*
 * Carries an action context value together with an optional identifier for that context, which may
 * be absent.
 */
using System;

namespace Eltaria.DataObject.ApiClients
{
    public class ActionContextSdo
    {
        public ActionContext Context { get; set; }
        public Guid? ContextId { get; set; }
    }
}
