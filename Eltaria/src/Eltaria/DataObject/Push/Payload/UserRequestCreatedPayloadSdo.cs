/*
 * Announces a new user request: its id, title, number, creator name and creation date, the form
 * id, a FormKind that is itself a Guid, and a sequence of user groups.
 */
using Eltaria.DataObject.UserGroup;
using Eltaria.DataObject.UserRequestForm;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload
{
    public class UserRequestCreatedPayloadSdo
    {
        public Guid CompanyId { get; set; }
        public Guid RequestId { get; set; }
        public string Title { get; set; }
        public int Number { get; set; }
        public string CreatorName { get; set; }
        public Guid FormKind { get; set; }
        public DateTime CreationDate { get; set; }
        public Guid FormId { get; set; }
        public IEnumerable<TopUserGroupForSelectorSdo> Groups { get; set; }
    }
}
