/*
 * Analytics contract with Initialize plus view, event and exception reporting; SendEvent defaults
 * the label to AppEvent and the value to 0.
 */
namespace Eltaria.Mobile.Common.Services
{
    public interface IGaClient
    {
        void Initialize();
        void SendView(string screenName); 
        void SendEvent(string category, string action, string label = "AppEvent", long value = 0); 
        void SendException(string description, bool isFatal); 
    }
}
