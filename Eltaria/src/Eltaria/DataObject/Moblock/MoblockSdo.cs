/*
 * Abstract base for moblock data objects. JSON goes through MoblockJsonConverter, and each
 * instance gets a fresh random Id unless one is assigned.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock
{
    [Newtonsoft.Json.JsonConverter(typeof(MoblockJsonConverter))]
    public abstract class MoblockSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Title { get; set; }

        /// <summary>
        /// Subclasses override this to report their own kind; the base reports Other.
        /// </summary>
        public virtual MoblockTypeSdo Type => MoblockTypeSdo.Other;
    }
}
