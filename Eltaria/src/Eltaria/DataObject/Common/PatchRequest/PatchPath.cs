using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Common.PatchRequest
{
    /// <summary>
    /// A patch path such as "contents[language eq fr].answers[position eq 2]": an attribute name,
    /// the sub-attributes filtering it (name eq value, joined by "and"), then, after the first dot
    /// outside brackets, the path of the value inside it (ValuePath, null when there is none).
    /// It is written in JSON as its text.
    /// </summary>
    [JsonConverter(typeof(PatchPathJsonConverter))]
    public class PatchPath
    {
        private readonly string _text;

        public PatchPath(string path)
        {
            _text = path ?? "";
            SubAttributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            var depth = 0;
            var dot = -1;
            for (var i = 0; i < _text.Length && dot < 0; i++)
            {
                if (_text[i] == '[') depth++;
                else if (_text[i] == ']') depth--;
                else if (_text[i] == '.' && depth == 0) dot = i;
            }

            var head = dot < 0 ? _text : _text.Substring(0, dot);
            if (dot >= 0)
                ValuePath = new PatchPath(_text.Substring(dot + 1));

            var bracket = head.IndexOf('[');
            AttributeName = (bracket < 0 ? head : head.Substring(0, bracket)).Trim();
            if (bracket >= 0)
            {
                var end = head.LastIndexOf(']');
                var filter = end > bracket ? head.Substring(bracket + 1, end - bracket - 1) : head.Substring(bracket + 1);
                foreach (var clause in filter.Split(new[] { " and " }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = clause.Trim().Split(new[] { " eq " }, 2, StringSplitOptions.None);
                    if (parts.Length == 2)
                        SubAttributes[parts[0].Trim()] = parts[1].Trim().Trim('"', '\'');
                }
            }
        }

        public string AttributeName { get; }

        public IDictionary<string, string> SubAttributes { get; }

        public PatchPath ValuePath { get; }

        public override string ToString() => _text;
    }
}
