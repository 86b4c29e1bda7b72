/*
 * A GDPR request with its own actions, plus the actions available on the user who made it.
 */
using System.Collections.Generic;
using System.Linq;

using Eltaria.DataObject.PermissionScope;

namespace Eltaria.DataObject.User.Gdpr
{
    public class UserGdprRequestWrapper : EntityActionsWrapper<UserGdprRequestItemSdo>
    {
        public UserGdprRequestWrapper() : base()
        { }

        public List<EntityActionSdo> ActionsOnUsers { get; set; }

        public UserGdprRequestWrapper(
            EntityActionsWrapper<UserGdprRequestItemSdo> it,
            List<EntityActionsWrapper<UserGdprRequestItemSdo>> listPaginatedActionsUsers)
                : base(it.Item, it.Actions)
        {
            // Takes the first entry whose item's user id matches this request's user. With no
            // match, ActionsOnUsers becomes an empty list, not null. A null list, item or user
            // throws.
            var userGdprActions = listPaginatedActionsUsers.Where(aou => aou.Item.User.Id == it.Item.User.Id).FirstOrDefault();
            ActionsOnUsers = userGdprActions?.Actions ?? new List<EntityActionSdo>();
        }
    }
}
