// Part of the web API stand-in (see Program.cs): the chat hub at the app's hub path.
using Microsoft.AspNetCore.SignalR;

namespace Stubs.WebApi
{
    public class ChatHub : Hub
    {
    }
}
