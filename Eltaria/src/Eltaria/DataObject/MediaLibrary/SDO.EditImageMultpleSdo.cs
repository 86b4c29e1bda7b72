/*
 * Carries one image's Guid, its position number and a short text.
 */
using System;

namespace Eltaria.DataObject.MediaLibrary
{
    public class EditImageMultipleSdo
    {
        public Guid Id { get; set; }
        public int Order { get; set; }
        public string Short { get; set; }
    }
}
