/*
 * Storage settings for one company: account name, account key and container name, keyed by
 * CompanyId.
 */
using System;

namespace Eltaria.DataObject.Company.CompanyDocumentStorage
{
    public class CompanyDocumentStorageSdo
    {
        public Guid CompanyId { get; set; }
        public String AccountName { get; set; }
        public String AccountKey { get; set; }
        public String ContainerName { get; set; }
    }
}
