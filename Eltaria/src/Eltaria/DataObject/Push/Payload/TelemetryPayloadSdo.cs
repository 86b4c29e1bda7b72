/*
 * Pairs a user id, held as a string, with a telemetry string.
 */
namespace Eltaria.DataObject.Push.Payload
{
    public class TelemetryPayloadSdo
    {
        public string UserId { get; set; }
        public string Telemetry { get; set; }
    }
}
