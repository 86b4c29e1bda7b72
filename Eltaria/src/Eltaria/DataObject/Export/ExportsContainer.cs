/*
 * Groups export descriptions with a start date.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Export
{
    public class ExportsContainer
    {
        public List<ExportInfos> Exports { get; set; }

        public DateTime DateStart { get; set; }
    }
}
