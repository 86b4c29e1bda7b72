using Newtonsoft.Json;

namespace Eltaria.DataObject.Common.PatchRequest
{
    /// <summary>
    /// One patch operation: what to do (Op), where (Path) and with what (Value). Value holds the JSON
    /// text of the value; setting Values serializes an object into it.
    /// </summary>
    public class PatchOperationCombined
    {
        public PatchOperationCombined() { }

        public PatchOperationCombined(OperationName op, string path)
        {
            Op = op;
            Path = new PatchPath(path);
        }

        public OperationName Op { get; set; }

        public PatchPath Path { get; set; }

        public string Value { get; set; }

        [JsonIgnore]
        public object Values
        {
            get => Value == null ? null : JsonConvert.DeserializeObject(Value);
            set => Value = JsonConvert.SerializeObject(value);
        }
    }
}
