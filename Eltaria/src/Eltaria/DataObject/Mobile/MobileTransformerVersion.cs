/*
 * Pairs an integer Code with a Version string, a Date and a string-to-string Changelogs map that
 * stays null until set.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Mobile
{
    public class MobileTransformerVersion
    {
        public Guid Id { get; set; }
        public int Code { get; set; }
        public string Version { get; set; }
        public DateTime Date { get; set; }
        public Dictionary<string, string> Changelogs { get; set; }
    }
}
