/*
 * Read-only contract for a chat user: a Guid identity, full, first and last names, and an image
 * URL.
 */
using System;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Interfaces
{
    public interface IUser
    {
        Guid Id { get; }
        
        string Fullname { get; }
        
        string Firstname { get; }
        
        string Lastname { get; }
        
        string ImageUrl { get; }
    }
}
