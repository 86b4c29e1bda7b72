/*
 * Holds a tag name in one culture. IsValid is true only when both the culture name and the name
 * are non-null and non-empty.
 */
using System;
namespace Eltaria.DataObject.Tag
{
    public class PostTagContentSdo
    {
        public Guid Id { get; set; }
        
        public string CultureName { get; set; }

        public string Name { get; set; }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(CultureName) && !string.IsNullOrEmpty(Name);
        }
    }
}
