/*
 * One page of GDPR request rows with their actions, plus a separate total item count.
 */
using System.Collections.Generic;

using Eltaria.DataObject.PermissionScope;

namespace Eltaria.DataObject.User.Gdpr
{
    public class GdprRequestListInfoSdo
    {
        public List<UserGdprRequestWrapper> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
